/*
 * Boot-level tests run the whole game through Game.Run, which takes a data directory, a
 * newline-separated script of commands and an optional locale, and returns the rendered screen
 * text for the assertions. Each test returns at once when Fresh.Elsewhere(this) is true. Together
 * they cover the first screen, language choice, profile persistence and recovery, and achievement
 * thresholds.
 */
using System.IO;
using GooglePlayGames;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootShowsTheMenuWithTheAppleCountFromTheProfile()
    {
        if (Fresh.Elsewhere(this)) return;
        string data;
        // The apple count is set inside the using block, and the next Run on the same data
        // directory is expected to show 123 on its menu.
        using (Game game = new Game())
        {
            data = game.data;
            UserData.Instance.AppleCount = 123;
        }
        // An empty script boots the game and renders the first screen without any input.
        string screen = Game.Run(data, string.Empty);
        Assert.Contains("[Google Play] signed in", screen);
        foreach (string item in new[] { "LOGO", "StartGame", "Button_roleZhanShi", "Button_fenXiang", "Toggle_yinXiao", "Button_addApple", "Btn_achievement", "appleNum: \"123\"", "sounds: BgMusic" })
        {
            Assert.Contains(item, screen);
        }
    }

    [Fact]
    public void TextIsInTheSystemLanguage()
    {
        if (Fresh.Elsewhere(this)) return;
        string data = Directory.CreateTempSubdirectory("game").FullName;
        Assert.Contains("TiShi { \"按住屏幕蓄力，松开起跳\" }", Game.Run(data, "click StartGame\n", "zh_CN.UTF-8"));
        Assert.Contains("TiShi { \"按住螢幕蓄力，放開起跳\" }", Game.Run(data, "click StartGame\n", "zh_TW.UTF-8"));
        // A locale with no translation of its own is expected to fall back to the English text.
        Assert.Contains("TiShi { \"Hold to charge, release to jump\" }", Game.Run(data, "click StartGame\n", "fr_FR.UTF-8"));
        using (new Game())
        {
            // Looking up a key that does not exist returns an empty string, not null.
            Assert.Equal(string.Empty, LanguageManager.Instance.getValue("no such key"));
        }
    }

    [Fact]
    public void ProfileComesBackAfterARestartAndABrokenOneIsReplaced()
    {
        if (Fresh.Elsewhere(this)) return;
        string data = Directory.CreateTempSubdirectory("game").FullName;
        // The first run scores 1 by landing once, falls, and saves the nickname Ann, so the second
        // run should find both the nickname and a best score of 1.
        Game.Run(data, "click StartGame\npress\nrelease\nland\npress\nrelease\nfall\nclick PaiHang\ntype Ann\nclick OnClickInputFirldSave\n");
        string screen = Game.Run(data, "click PaiHang\nclick PaiHangExit\nclick StartGame\npress\nrelease\nfall\n");
        Assert.DoesNotContain("Enter your nickname", screen);
        Assert.Contains("GameOverScore: \"0\", GameOverBestScore: \"1\"", screen);

        string file = Path.Combine(data, "UserData");
        // A profile that cannot be read is replaced with a fresh one: apples reset to 0, the file
        // is rewritten, and the nickname prompt comes back.
        File.WriteAllText(file, "not a profile");
        Assert.Contains("appleNum: \"0\"", Game.Run(data, string.Empty));
        Assert.NotEqual("not a profile", File.ReadAllText(file));
        Assert.Contains("Enter your nickname", Game.Run(data, "click PaiHang\n"));
    }

    [Fact]
    public void AchievementsUnlockFromTheirCounts()
    {
        if (Fresh.Elsewhere(this)) return;
        using (new Game())
        {
            Achievement achievement = new Achievement();
            achievement.UnlockRankBasedAchievements(4);
            achievement.UnlockAppleBasedAchievements(49);
            // A best score of 4 and 49 apples are both below the first threshold of each table, so
            // nothing is unlocked.
            Assert.Empty(PlayGamesPlatform.Instance.unlocked);
            achievement.UnlockRankBasedAchievements(20);
            achievement.UnlockAppleBasedAchievements(100);
            string[] ids = GameIds.Achievements.mAcm;
            string[] appleIds = GameIds.Achievements.mAppleAcm;
            // A score of 20 reaches the first three rank thresholds and 100 apples reach the first
            // two apple thresholds. The rank unlocks come first because the rank method is called
            // first.
            Assert.Equal(new[] { ids[0], ids[1], ids[2], appleIds[0], appleIds[1] }, PlayGamesPlatform.Instance.unlocked);
        }
    }
}
