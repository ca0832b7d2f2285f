/*
 * Runs a round. Awake resets the counters, finds the EnemyManager, player and AdManager, and
 * initializes the ad networks. While the game is playing, Update advances the elapsed-time clock,
 * refreshes the score and enemy texts, and requests an ad every five kills. Other components
 * report kills through addScore and subEnemyCnt and read input and player position through this
 * class. PauseGame toggles isPlaying, which freezes all of this.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public Text textTimeLeft;
    private int roundedSeconds ;
    private int displayMinutes;
    private int displaySeconds;
    private float timeLeft;
    private float timePlaying;
    public float gameMinute = 3f;
    private int score;
    private int killCnt;
    public Text temp;
    public Text textScore;
    public Text textEnemy;
    private bool isPlaying = true;
    private EnemyManager enemyManager;
    private Transform player;
    private AdManager adManager;
    private bool adSet = false;
    
    private int adCount;

    // Use this for initialization
    void Awake () {
        // Derived from gameMinute (3 minutes gives 180 seconds); the clock shown in Update counts
        // up from timePlaying instead.
        timeLeft = gameMinute * 60;
        timePlaying = 0;
        score = 0;
        killCnt = 0;
        adCount = 1;
        updateTextScore(1);
        enemyManager = FindObjectOfType<EnemyManager>();
        player = GameObject.FindGameObjectWithTag ("Player").transform;
        if(adSet == false) {
            setAds();
            adSet = true;
        }
    }
	
	// Update is called once per frame
	void Update () {
        if(isPlaying) {
            timePlaying += Time.deltaTime;
            // Rounds up, so 0.2 s shows 00:01 and 61.5 s becomes 62, which shows 01:02.
            roundedSeconds = Mathf.CeilToInt(timePlaying);
            displaySeconds = roundedSeconds % 60;
            displayMinutes = roundedSeconds / 60;
            textTimeLeft.text = string.Format("{0:00}:{1:00}",displayMinutes,displaySeconds);
            updateTextScore(score);
            int enemyCnt = enemyManager.GetEnemyCnt();
            updateTextEnemyCnt(enemyCnt);

            // Integer division: kills 5 to 9 give 1, which matches the initial adCount of 1. The
            // ad fires at the 5th kill, adCount becomes 2, and the next ad fires at the 10th kill.
            if(killCnt / 5 == adCount) {
                showAds();
                adCount++;
            }
        }

    }
    /// <summary>
    /// Needs an AdManager in the scene. The order of initialization is Vungle, then Unity Ads, then
    /// AdColony.
    /// </summary>
    private void setAds() {

        adManager = FindObjectOfType<AdManager>();
        adManager.setVungle();
        adManager.setUnity();
        adManager.setAdColony();
    }
    private void showAds() {
        adManager.showAds();
    }
    private void updateTextScore(int newScore) {
        textScore.text =  "Score : " + newScore.ToString();
    }

    private void updateTextEnemyCnt(int enemyCnt) {
        textEnemy.text = "Dino : " + enemyCnt.ToString();
    }


    public bool Clicked()
    {
        if(Input.GetButtonUp("Fire1")) {
			return true;
		}
        return false;
    }

    public Vector2 GetCurrentPosition() {
        return Input.mousePosition;
    }

    public Vector3 getPlayerPosition() {
        return player.position;
    }

    /// <summary>
    /// Each call counts as exactly one kill, whatever points it adds.
    /// </summary>
    public void addScore(int score) {
        this.score += score;
        killCnt++;
    }

    public void subEnemyCnt() {
        enemyManager.SubEnemy();
    }

    private void GameOver() {
        // The guard means "Gameover" is logged and the clock text is replaced only on the first
        // call while playing.
        if(isPlaying) {
            Debug.Log("Gameover");
            textTimeLeft.text = "Game Over!";
            isPlaying = false;
        }
    }

    /// <summary>
    /// A toggle, so it can also resume play after GameOver has cleared isPlaying.
    /// </summary>
    public void PauseGame () {
        if(isPlaying) {
            isPlaying = false;
        } else {
            isPlaying = true;
        }
    }
    
    public bool IsPlaying () {
        return isPlaying;
    }
}
