using System;
using System.IO;
using TapjoyUnity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in and the SDK stand-ins are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests {
    // Loads a scene of the example's build settings and runs its first, empty frame.
    internal static void Load(int index) {
        Engine.buildSettings = new Action[] { Scenes.Title, Scenes.Game };
        SceneManager.LoadScene(index);
        Engine.Frame(0);
    }

    internal static GameManager Game() {
        // Reset because a previous test may leave them changed; the load frame initializes Unity
        // Ads again, which the tests below rely on.
        Advertisement.isSupported = true;
        Advertisement.isInitialized = false;
        Load(1);
        return Object.FindObjectOfType<GameManager>();
    }

    internal static string Output(Action action) {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    [Fact]
    public void StartLoadsTheGameScene() {
        Load(0);
        Object.FindObjectOfType<Main>().OnClick();
        Assert.Null(Object.FindObjectOfType<Main>());
        Assert.NotNull(Object.FindObjectOfType<GameManager>());
    }

    [Fact]
    public void ClockCountsUpRoundedUp() {
        GameManager game = Game();
        // The clock rounds up: 0.25 s shows 00:01, and 61.25 s rounds to 62, shown as 01:02.
        Engine.Frame(0.25f);
        Assert.Equal("00:01", game.textTimeLeft.text);
        Engine.Frame(61);
        Assert.Equal("01:02", game.textTimeLeft.text);
    }

    [Fact]
    public void PauseStopsTheClockAndASecondCallResumes() {
        GameManager game = Game();
        // The first call pauses, so five seconds pass without the clock moving; the second resumes
        // and only the next five count.
        game.PauseGame();
        Engine.Frame(5);
        Assert.False(game.IsPlaying());
        Assert.Equal("00:00", game.textTimeLeft.text);
        game.PauseGame();
        Engine.Frame(5);
        Assert.True(game.IsPlaying());
        Assert.Equal("00:05", game.textTimeLeft.text);
    }

    [Fact]
    public void ScoreAddsPointsAndAKillLowersTheDinoCount() {
        GameManager game = Game();
        Assert.Equal("Dino : 5", game.textEnemy.text);
        game.addScore(10);
        game.addScore(25);
        game.subEnemyCnt();
        // The texts are checked after a frame so that Update has run.
        Engine.Frame(1);
        Assert.Equal("Score : 35", game.textScore.text);
        Assert.Equal("Dino : 4", game.textEnemy.text);
    }

    [Fact]
    public void DinosSpawnAtASpawnPointEachIntervalUpToTen() {
        GameManager game = Game();
        // Nine seconds leave the count at 5 and the tenth adds a dino. Each later 10 s frame adds
        // at most one, since a due invocation fires once a frame: 6 more would make 12, but the
        // count stops at 10.
        Engine.Frame(9);
        Assert.Equal("Dino : 5", game.textEnemy.text);
        Engine.Frame(1);
        Assert.Equal("Dino : 6", game.textEnemy.text);
        Vector3 at = GameObject.FindGameObjectWithTag("Enemy").transform.position;
        Assert.Contains(Object.FindObjectOfType<EnemyManager>().spawnPoints, point => point.position.Equals(at));
        for (int i = 0; i < 6; i++) {
            Engine.Frame(10);
        }
        Assert.Equal("Dino : 10", game.textEnemy.text);
    }

    [Fact]
    public void AnAdShowsOnceAtEachFifthKill() {
        GameManager game = Game();
        string shownAfter = "";
        for (int kill = 1; kill <= 11; kill++) {
            game.addScore(1);
            // One point stands for a kill here; the ad line appears in the frames after the fifth
            // and tenth kills, not after the eleventh.
            if (Output(() => Engine.Frame(1)).Contains("Unity Ads: showing")) {
                shownAfter += kill + " ";
            }
        }
        Assert.Equal("5 10 ", shownAfter);
    }

    [Fact]
    public void ShootingInput() {
        GameManager game = Game();
        Input.buttonUp = "Fire1";
        Assert.True(game.Clicked());
        // Engine.Frame clears buttonUp at its end, so the release is seen for one frame only.
        Engine.Frame(1);
        Assert.False(game.Clicked());
        Input.mousePosition = new Vector3(3, 4, 0);
        Assert.Equal(new Vector2(3, 4), game.GetCurrentPosition());
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(1, 2, 3);
        Assert.Equal(new Vector3(1, 2, 3), game.getPlayerPosition());
    }

    static AdManager Ads() {
        Game();
        return Object.FindObjectOfType<AdManager>();
    }

    [Fact]
    public void WaterfallPlaysTheFirstReadyNetwork() {
        AdManager ads = Ads();
        // Unity Ads is tried first; with it not ready, Vungle plays once it reports a playable ad,
        // and AdColony is tried last.
        Assert.Equal("Unity Ads: showing an ad", Output(ads.showAds).Trim());
        Advertisement.isInitialized = false;
        Vungle.ReportPlayable(true);
        Assert.Equal("Vungle: showing an ad", Output(ads.showAds).Trim());
        Vungle.ReportPlayable(false);
        Assert.StartsWith("Play AdColony Video", Output(ads.showAds));
        // Configuring no zone ids leaves every zone unavailable, and then nothing at all is
        // printed.
        AdColony.Configure("version:1.0.1,store:google", "ADCOLONY_APP_ID");
        Assert.Equal("", Output(ads.showAds));
    }

    [Fact]
    public void UnityAdsStartsOnceOnlyWithAGameIdOnASupportedPlatform() {
        AdManager ads = Ads();
        // The load frame already initialized Unity Ads, so another call only logs. An empty game
        // id logs an error, an unsupported platform logs a warning, and neither initializes.
        Assert.Equal("Unity Ads is already initialized.", Output(ads.setUnity).Trim());
        Advertisement.isInitialized = false;
        Engine.SetField(ads, "androidGameId", "");
        Assert.StartsWith("Error: Failed to initialize Unity Ads", Output(ads.setUnity));
        Assert.False(Advertisement.isInitialized);
        Engine.SetField(ads, "androidGameId", "ANDROID_GAME_ID");
        Advertisement.isSupported = false;
        Assert.StartsWith("Warning: Unable to initialize Unity Ads", Output(ads.setUnity));
        Assert.False(Advertisement.isInitialized);
    }

    [Fact]
    public void UnityAdsStartsInTestModeExactlyWhenTheFieldSaysSo() {
        AdManager ads = Ads();
        Assert.False(Advertisement.testMode);
        Advertisement.isInitialized = false;
        Engine.SetField(ads, "enableTestMode", true);
        Assert.Contains("Test Mode enabled", Output(ads.setUnity));
        Assert.True(Advertisement.testMode);
    }

    [Fact]
    public void PauseAndResumeAreForwardedToVungle() {
        Ads();
        Assert.Equal("Vungle: paused", Output(() => Engine.Pause(true)).Trim());
        Assert.Equal("Vungle: resumed", Output(() => Engine.Pause(false)).Trim());
    }

    [Fact]
    public void TapjoyRequestsContentAgainAndReplacesAFailedPlacement() {
        AdManager ads = Ads();
        ads.setTapJoy();
        Assert.True(ads.isTapJoyStarted());
        Assert.False(ads.isTapJoyConnected());
        Assert.False(ads.isTapJoyContentsReady());
        TJPlacement.Answer(null);
        Assert.True(ads.isTapJoyContentsReady());
        Assert.Equal("Tapjoy: showing placement Launch", Output(ads.showTapJoy).Trim());
        Assert.True(ads.isTapJoyContentsReady());
        TJPlacement.Answer("no content");
        Assert.False(ads.isTapJoyContentsReady());
        Assert.Equal("Tapjoy: showing placement AppLaunch", Output(ads.showTapJoy).Trim());
    }

    [Fact]
    public void PrivacyPolicyOpensInAWebViewAndCloses() {
        Load(0);
        WebView view = Object.FindObjectOfType<WebView>();
        Assert.Equal("WebView: loading http://dinogame.example/privacy.php\nWebView: margins 200, 100, 200, 100",
            Output(view.StartWebView).Trim());
        Assert.False(view.privacyPolicy.activeSelf);
        Assert.True(view.panel.activeSelf);
        Assert.True(view.btnClose.gameObject.activeSelf);
        Assert.Equal(new Vector3(Screen.width - 200, Screen.height - 100, 0), view.btnClose.transform.position);
        view.closeWebView();
        Assert.Null(Object.FindObjectOfType<WebViewObject>());
        Assert.False(view.btnClose.gameObject.activeSelf);
        Assert.False(view.panel.activeSelf);
        Assert.True(view.privacyPolicy.activeSelf);
    }
}
