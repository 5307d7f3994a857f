using System.IO;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootShowsTheMenuWithTheAppleCountFromTheProfile()
    {
        if (Fresh.Elsewhere(this)) return;
        string data;
        using (Game game = new Game())
        {
            data = game.data;
            UserData.Instance.AppleCount = 123;
        }
        string screen = Game.Run(data, string.Empty);
        Assert.Contains("[Google Play] signed in", screen);
        foreach (string item in new[] { "LOGO", "StartGame", "Button_roleZhanShi", "Button_fenXiang", "Toggle_yinXiao", "Button_addApple", "Btn_achievement", "appleNum: \"123\"", "sounds: BgMusic" })
        {
            Assert.Contains(item, screen);
        }
    }
}
