// One test a job of BoomTap, each through the example's scenes and commands.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const string Boom = "tap 640 300"; // world point (0, -1), two below the ball's start
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
    }

    static string Run(params string[] commands)
    {
        string status = null;
        foreach (string command in commands)
            status = Host.Command(command);
        return status;
    }

    static void Score(int points)
    {
        for (int k = 0; k < points; k++)
            Run(Boom, "hit wall");
    }

    int Logged(string line) => Regex.Matches(log.ToString(), Regex.Escape(line)).Count;

    [Fact]
    public void StartShowsSavedBestAndStarsLogsAnalyticsOnceSignsInAndBuildsLevelOne()
    {
        PlayerPrefs.SetInt("scoreBest", 12);
        PlayerPrefs.SetInt("starsBank", 5);
        Assert.Contains("best: Score Best 12 | stars: Stars 5", Host.Start());
        Assert.Equal(1, Logged("analytics: session started"));
        Assert.Equal(1, Logged("analytics: screen boomtap"));
        Run("wait 0.1");
        Assert.Equal(0, Logged("player signed in"));
        Run("wait 0.15");
        Assert.Equal(1, Logged("player signed in"));
        Assert.Equal(-1, Host.general.LinksController.i);
        Assert.Equal(-1, Host.general.BredsController.i);
    }

    [Fact]
    public void BoomInTheZoneStartsARoundAndPushesTheBallAwayOutsideItStartsNothing()
    {
        Host.Start();
        Run(Boom, "in", "out", Boom);
        Assert.False(Host.general.play);
        Assert.Equal(0, Host.ball.ballRigi.velocity.y);

        string status = Run("in", Boom);
        Assert.True(Host.general.play);
        Assert.Contains("score: 0 |", status);
        Assert.False(Host.general.ShopUI.shopUIImage.raycastTarget);
        Assert.Equal("(0.00, 7.50)", Host.ball.ballRigi.velocity.ToString()); // 10 x (1 - 2 / 8) straight up
        Assert.DoesNotContain("best:", Run("wait 2"));
        Assert.DoesNotContain("stars:", Run("wait 2"));
    }

    [Fact]
    public void WallHitScoresOnceABoomAndTheTenthPointStartsTheNextLevel()
    {
        Host.Start();
        Run("in", Boom, "hit wall", "hit wall");
        Assert.Equal(1, Host.general.score);
        Score(9);
        Run("wait 0.1");
        Assert.Equal(-2, Host.general.LinksController.i);
        Score(20);
        Run("wait 0.5");
        Assert.Equal(-4, Host.general.LinksController.i);
        Assert.Equal(-4, Host.general.BredsController.i);
        Assert.InRange(Host.general.BredsController.bredTran[7].localEulerAngles.z, 1, 89); // turning from 90 to 0
    }

    [Fact]
    public void RoundEndsOnTheThirdBoardTouchOrOffScreenThenSavesReportsBanksAndShowsAds()
    {
        PlayerPrefs.SetInt("scoreBest", 29);
        Host.Start();
        Run("wait 0.3", "hit board", "hit board", "hit board", "in");
        Score(15);
        Run("star 2", "hit board", "hit board");
        Assert.True(Host.general.play);
        Assert.Contains("stars: Stars 1", Run("hit board"));
        Assert.False(Host.general.play);
        Assert.Equal(0, PlayerPrefs.GetInt("starsBank"));
        Assert.Contains("stars: Stars 2", Run("wait 0.4"));
        Assert.Equal(2, PlayerPrefs.GetInt("starsBank"));
        Assert.Equal(29, PlayerPrefs.GetInt("scoreBest"));
        Assert.True(Host.general.AdMob.interstitial.IsLoaded());
        Assert.Equal(0, Logged("interstitial shown"));
        Assert.Equal(0, Host.general.RateUI.GetComponent<Rigidbody2D>().angularVelocity);
        Run("wait 0.5");
        Assert.False(Host.ball.lost);
        Assert.False(Host.ball.ballRigi.isKinematic);

        Score(31);
        Run("ball 0 -7");
        Assert.False(Host.general.play);
        Assert.Equal(31, PlayerPrefs.GetInt("scoreBest"));
        Assert.Equal(1, Logged("score 31 reported"));
        Assert.Equal(1, Logged("achievement YOUR_ACHIEVEMENT_ID_2 unlocked"));
        Assert.Equal(0, Logged("YOUR_ACHIEVEMENT_ID_3"));
        Assert.Equal(1, Logged("interstitial shown"));
        Assert.True(Host.general.AdMob.interstitial.IsLoaded());
        Assert.Equal(-3100, Host.general.RateUI.GetComponent<Rigidbody2D>().angularVelocity);
        Assert.Contains("ball (0.00, 1.00)", Run("wait 0.5"));
    }

    [Fact]
    public void ShopBuysWithEnoughStarsRefusesWithoutAndAnOwnedSkinIsWornAtTheTable()
    {
        PlayerPrefs.SetInt("starsBank", 30);
        Host.Start();
        Run("click shop", "wait 0.3");
        Assert.Contains("stars: Stars 5 | buttons skin0 skin1 50 75", Run("buy 1"));
        Assert.Equal(5, PlayerPrefs.GetInt("starsBank"));

        Run("buy 2");
        Assert.Equal(1, Logged("sound wrongAS"));
        Assert.Equal(0, PlayerPrefs.GetInt("skinBuy2"));
        Text starsText = Object.FindObjectsOfType<StarsBank>().Single().starsBankText;
        Assert.Equal(0, starsText.color.g);
        Run("wait 0.5");
        Assert.Equal(1, starsText.color.g);

        Assert.Contains("skin1 | level", Run("buy 1", "wait 0.3"));
    }

    [Fact]
    public void SoundToggleMutesAndUnmutesAndIsKept()
    {
        Host.Start();
        Run("click sound");
        Host.Start();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("soundOff", Host.general.SoundUI.iconImage.sprite.name);
        Run("click sound");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("soundOnOff"));
        Assert.Equal(1, Logged("sound buttonAS"));
    }

    [Fact]
    public void LeaderboardAndAchievementsShowWhatIsKeptAndHiddenButtonsDoNotReact()
    {
        PlayerPrefs.SetInt("scoreBest", 77);
        Host.Start();
        Run("wait 0.3", "in", Boom, "click leaderboard", "click achievements");
        Assert.Equal(0, Logged("leaderboard"));
        Assert.Equal(0, Logged("achievements"));
        Run("esc", "click leaderboard", "click achievements");
        Assert.Equal(1, Logged("leaderboard YOUR_LEADERBOARD_ID best 77"));
        Assert.Matches("achievements .*YOUR_ACHIEVEMENT_ID_6", log.ToString());
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Host.Start();
        Run("click rate");
        Assert.Equal(1, Logged("open https://play.google.com/store/apps/details?id=com.example.boomtap"));
    }

    [Fact]
    public void PauseStopsTimeAndASecondTapRestartsIt()
    {
        Host.Start();
        Run("click pause");
        float time = Time.time;
        Run("wait 1");
        Assert.Equal(time, Time.time);
        Assert.Equal(0, Logged("player signed in"));
        Run("click pause", "wait 0.3");
        Assert.Equal(1, Logged("player signed in"));
    }

    [Fact]
    public void EscapeEndsARoundInPlayAndQuitsOtherwise()
    {
        Host.Start();
        Run("in", Boom, "esc");
        Assert.False(Host.general.play);
        Assert.True(Host.ball.lost);
        Assert.Equal(1, Logged("sound gameStopAS")); // the round ends once
        Assert.False(Application.quitRequested);
        Run("esc");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void FpsLabelShowsTheFrameTime()
    {
        Host.Start();
        Assert.Contains("16.7 ms (60 fps)", Run("wait 2"));
    }

    [Fact]
    public void ButtonSoundAndAnalyticsStaySingleAcrossAReturnToTheTable()
    {
        Host.Start();
        ButtonAS buttonAS = ButtonAS.instance;
        Assert.Contains("level", Run("click shop", "wait 0.3", "buy 0", "wait 0.3"));
        Assert.Same(buttonAS, Object.FindObjectsOfType<ButtonAS>().Single());
        Assert.Single(Object.FindObjectsOfType<GAV3Controller>());
        Assert.Equal(1, Logged("analytics: session started"));
        Assert.Equal(2, Logged("sound buttonAS"));
    }
}
