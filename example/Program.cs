// The start: does the engine's part for the scripts in src/, on the stand-ins in stubs/.
// dotnet run --project example -- SECONDS KILLS
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Index 0 builds the title and index 1 the game; LoadScene(0) clears the scene and pending
// invocations, then runs the title builder.
Engine.buildSettings = new Action[] { Scenes.Title, Scenes.Game };
SceneManager.LoadScene(0);
// A zero-length frame runs Awake and Start for the title's behaviours without moving the clock.
Engine.Frame(0);
WebView webView = Object.FindObjectOfType<WebView>();
webView.StartWebView();
webView.closeWebView();
// As the tests check, this replaces the title scene with the game scene. The game scene's
// behaviours first wake in the loop's first frame.
Object.FindObjectOfType<Main>().OnClick();
// Both arguments are required: a missing one throws IndexOutOfRangeException, a non-number
// FormatException.
int seconds = int.Parse(args[0]), kills = int.Parse(args[1]);
for (int i = 1; i <= seconds; i++) {
    Engine.Frame(1);
    GameManager gameManager = Object.FindObjectOfType<GameManager>();
    // One kill is reported each second for the first kills seconds; with 5 2, seconds 1 and 2 each
    // add 10 points and lower the count.
    if (i <= kills) {
        // What an enemy's script reports when it dies.
        gameManager.addScore(10);
        gameManager.subEnemyCnt();
    }
    Console.WriteLine(gameManager.textTimeLeft.text + "  " + gameManager.textScore.text + "  " + gameManager.textEnemy.text);
}

// The scenes of the build settings: 0 the title, 1 the game.
public static class Scenes {
    public static void Title() {
        new GameObject("Main").AddComponent<Main>();
        WebView webView = new GameObject("WebView").AddComponent<WebView>();
        webView.btnClose = new GameObject("BtnClose").AddComponent<Button>();
        webView.privacyPolicy = new GameObject("PrivacyPolicy");
        webView.panel = new GameObject("Panel");
    }

    public static void Game() {
        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.textTimeLeft = NewText("TimeLeft");
        gameManager.textScore = NewText("Score");
        gameManager.textEnemy = NewText("Dino");
        EnemyManager enemyManager = new GameObject("EnemyManager").AddComponent<EnemyManager>();
        // Prefab keeps it out of the scene, so tag searches find only its clones, which copy the
        // Enemy tag.
        GameObject dino = Engine.Prefab("Dino");
        dino.tag = "Enemy";
        enemyManager.enemies = new GameObject[] { dino };
        enemyManager.spawnPoints = new Transform[] { SpawnPoint(-10), SpawnPoint(10) };
        new GameObject("AdManager").AddComponent<AdManager>();
        // Tagged so that FindGameObjectWithTag("Player") finds it.
        new GameObject("Player").tag = "Player";
    }

    static Text NewText(string name) {
        return new GameObject(name).AddComponent<Text>();
    }

    static Transform SpawnPoint(float x) {
        Transform point = new GameObject("SpawnPoint").transform;
        point.position = new Vector3(x, 0, 20);
        return point;
    }
}
