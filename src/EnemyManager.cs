/*
 * Spawns enemies on a fixed timer at random spawn points and keeps a running count, which the game
 * manager reads for display and lowers on each kill.
 */
using UnityEngine;

public class EnemyManager : MonoBehaviour {
    public GameObject[] enemies;
    public Transform[] spawnPoints;
    public float spawnTime = 10f;
    private int enemyCnt = 5;

	// Use this for initialization	
    void Awake () {
        enemyCnt = 5;
        // The first spawn comes after spawnTime seconds and then repeats every spawnTime seconds.
        // The count starts at 5, so at most five spawns happen before kills lower it.
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }
    
    void Spawn () {

        // For example, a count of 9 spawns one enemy and reaches 10, and later calls skip until
        // SubEnemy lowers it.
        if(enemyCnt < 10) {
            int spawnPointIndex = Random.Range(0,spawnPoints.Length);
            int enemyIndex = Random.Range(0,enemies.Length);
            Instantiate(enemies[enemyIndex], spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
            enemyCnt++;
        }
    }
    
    void Update() {

    }

    public int GetEnemyCnt() {
        return enemyCnt;
    }

    public void SubEnemy() {
        enemyCnt--;
    }
}
