/*
 * Round tests drive one live Game through Do, which runs commands such as click, press, frames,
 * release, land and fall and returns the screen text. They check jump charging, scoring, game
 * over, sound and achievements against that text and against live objects.
 */
using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RoundTests
{
    /// <summary>
    /// Used to match the whole menu line "  StartGame" so that names which only contain it do not
    /// match.
    /// </summary>
    static readonly string NewLine = Environment.NewLine;

    [Fact]
    public void HoldingChargesAndReleasingJumps()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        Assert.Contains("TiShi { \"Hold to charge, release to jump\" }", game.Do("click StartGame"));
        // Holding for two frames gives a push of 20 and a power bar fill of 0.08. Releasing also
        // removes the hint.
        string screen = game.Do("press", "frames 2", "release");
        Assert.Contains("sounds: Jump", screen);
        Assert.Contains("Score (fill 0.08)", screen);
        // The screen line shows the active pet, its state and push, the pillar x positions and the
        // apple count.
        Assert.Contains("pet 0(Clone) jumping, pushed (0, 20) | pillars at x -10, 0, 10 | apples 1", screen);
        Assert.DoesNotContain("TiShi", screen);
        Assert.True(GameObject.Find("player").transform.GetChild(0).GetComponent<Animator>().GetBool("jump"));
    }

    [Fact]
    public void JumpPowerStopsAt150()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        game.Do("click StartGame", "press", "frames 40");
        // Forty frames of holding would go past the limit, so the push is capped at 150.
        Assert.Contains("pushed (0, 150)", game.Do("release"));
    }

    [Fact]
    public void OnlyACentredLandingScores()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        game.Do("click StartGame", "press", "release");
        // A plain land counts as centred: it scores 1, plays the grass sound, pauses the pillar's
        // tween and sets the state to StandNow.
        string screen = game.Do("land");
        Assert.Contains("sounds: StepOnGrass", screen);
        Assert.Contains("Score { \"1\" }", screen);
        Assert.Contains("pet 0(Clone) standing", screen);
        Assert.Contains(GameObject.Find("zhuZi"), iTween.paused);
        Assert.Equal(PlayerState.StandNow, GlobalManager.GlobalCurrentGameState);

        game.Do("press", "release");
        // Landing 1.5 off centre leaves the score at 1.
        Assert.Contains("Score { \"1\" }", game.Do("land 1.5"));
    }

    [Fact]
    public void GameOverKeepsTheBestScoreUntilBeaten()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        game.Do("click StartGame", "press", "release", "land", "press", "release");
        string screen = game.Do("fall");
        Assert.Contains("sounds: WaterSplash", screen);
        Assert.Contains("GameOverDiBan { GameOverTiShi: \"Game over\", GameOverScoreTiShi: \"Score\", GameOverBestScoreTiShi: \"Best\", GameOverScore: \"1\", GameOverBestScore: \"1\" }", screen);
        // Falling ends the round, and a score of 1 becomes the saved best.
        Assert.Equal(1, UserData.Instance.BestScore);

        screen = game.Do("click StartGameAgain");
        Assert.DoesNotContain("TiShi", screen);
        Assert.Contains("Score { \"0\" }", screen);
        // After a restart the score resets to 0, and a lower score leaves the best at 1.
        Assert.Contains("GameOverScore: \"0\", GameOverBestScore: \"1\"", game.Do("press", "release", "fall"));
        Assert.Equal(1, UserData.Instance.BestScore);

        screen = game.Do("click MainJieMian");
        Assert.Contains("  StartGame" + NewLine, screen);
        Assert.Contains("LOGO", screen);
        Assert.DoesNotContain("GameOverDiBan", screen);
    }

    [Fact]
    public void SoundToggleSilencesAndBringsBack()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        // The YinXiao toggle turns music off, and no sounds play until it is turned back on.
        Assert.Contains("music off", game.Do("click YinXiao"));
        Assert.DoesNotContain("sounds:", game.Do("click StartGame"));
        string screen = game.Do("click YinXiao");
        Assert.Contains("sounds: BgMusic", screen);
        Assert.Contains("music on", screen);
        Assert.Contains("sounds: Button", game.Do("click MainJieMian"));
    }

    [Fact]
    public void BestScoreAndApplesUnlockAchievementsShownByTheButton()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        UserData.Instance.BestScore = 5;
        UserData.Instance.AppleCount = 50;
        // One frame lets the game apply the unlocks for best score 5 and 50 apples. Only the first
        // entry of each table is reached, since 4 and 49 fall short.
        string screen = game.Do("frames 1", "click Achievement");
        string[] unlocked = { GameIds.Achievements.mAcm[0], GameIds.Achievements.mAppleAcm[0] };
        Assert.Equal(unlocked, PlayGamesPlatform.Instance.unlocked);
        Assert.Contains("[Google Play] achievements: " + string.Join(", ", unlocked), screen);
    }

    [Fact]
    public void PillarsCarriedIntoTheZoneAreDestroyed()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        game.Do("click StartGame");
        GameObject first = GameObject.Find("pillar");
        Assert.Equal(0, first.transform.position.x);
        string screen = game.Do("press", "release", "land", "press", "release");
        // After two jumps with one landing, the first pillar has left the scene while the row
        // stays at -10, 0, 10.
        Assert.False(first.inScene);
        Assert.Contains("pillars at x -10, 0, 10", screen);
    }
}
