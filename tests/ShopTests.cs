/*
 * Shop tests drive the role gallery and the apple shop through Game.Do. They check prices,
 * unlocking, apple balances and analytics events recorded in TalkingDataGA.sent. A purchase fails
 * until AnySDKIAP's paid flag is set for the test. In a gallery pick, the number is one more than
 * the role id: pick 3 is role 2, pick 4 is role 3, pick 5 is role 4.
 */
using System.Linq;
using anysdk;
using Xunit;

public class ShopTests
{
    static bool Sent(string call, string id)
    {
        // Each recorded call holds its call name in slot 0 and its id in slot 1.
        return TalkingDataGA.sent.Any(c => (string)c[0] == call && (string)c[1] == id);
    }

    [Fact]
    public void GalleryShowsTheRoleAndHowToGetIt()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        game.Do("click RoleShow");
        string screen = game.Do("pick 3");
        Assert.Contains("RoleAppleGouMai { \"100\" }", screen);
        Assert.Contains("RoleName: \"Bunny\"", screen);
        Assert.Contains("RoleJieShao: \"A born high jumper.\"", screen);
        // A role that is still locked shows its price and description but no start button.
        Assert.DoesNotContain("RoleStartGame", screen);

        screen = game.Do("pick other");
        Assert.Contains("RoleGouMai { \" $ 1.99 \" }", screen);
        Assert.Contains("RoleName: \"Dragon\"", screen);

        UserData.Instance.AddUnlockedRoleIds(2);
        screen = game.Do("pick 3");
        // Once role 2 is unlocked, pick 3 shows the start button instead of the apple price.
        Assert.Contains("RoleStartGame", screen);
        Assert.DoesNotContain("RoleAppleGouMai", screen);
    }

    [Fact]
    public void StartingWithARoleSavesItAndPlaysIt()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        UserData.Instance.AddUnlockedRoleIds(3);
        game.Do("click RoleShow", "pick 4");
        string screen = game.Do("click RoleStartGame");
        Assert.Equal(3, UserData.Instance.CurrentRoleId);
        Assert.Contains("pet 3(Clone) standing", screen);
        Assert.Contains("TiShi", screen);
    }

    [Fact]
    public void ApplesBuyARoleOnlyWhenTheyCoverItsPrice()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        UserData.Instance.AppleCount = 120;
        game.Do("click RoleShow", "pick 4");
        // In this test, the role at pick 4 costs more than 120 apples, so buying it opens the
        // apple shop and takes nothing.
        string screen = game.Do("click AppleGouMaiRole");
        Assert.Contains("Panel_GouMai", screen);
        Assert.Equal(120, UserData.Instance.AppleCount);
        Assert.False(UserData.Instance.CheckUnlockedRoleId(3));

        screen = game.Do("click GouMaiAppleExit", "pick 3", "click AppleGouMaiRole");
        // The role at pick 3 costs 100, so 120 apples leave 20 and role 2 is unlocked.
        Assert.Contains("appleNum: \"20\"", screen);
        Assert.Contains("RoleGouMaiChengGongDiBan", screen);
        Assert.True(UserData.Instance.CheckUnlockedRoleId(2));
    }

    [Fact]
    public void AppleShopSellsOnlyWhenPaid()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        string screen = game.Do("click GouMaiApple");
        Assert.Contains("Panel_GouMai { Button_GouMaiAppleExit, Button_BuyApple_168 { \"168 apples\", \"$0.99\" }, Button_BuyApple_288 { \"288 apples\", \"$1.99\" }, Button_BuyApple_428 { \"428 apples\", \"$2.99\" } }", screen);
        screen = game.Do("click GouMaiApple288");
        Assert.Contains("GouMaiChengGongDiBan { \"Purchase failed\" }", screen);
        Assert.Contains("appleNum: \"0\"", screen);
        // An unpaid purchase adds no apples and logs the failure event exactly once.
        Assert.Single(TalkingDataGA.sent, c => (string)c[0] == "OnEvent" && (string)c[1] == "苹果购买失败");

        AnySDKIAP.getInstance().setPaidForTest(true);
        // Paid purchases add to the balance: 168, then 168 + 288 = 456, then 456 + 428 = 884.
        foreach ((string pack, int total) in new[] { ("168", 168), ("288", 456), ("428", 884) })
        {
            screen = game.Do("click GouMaiChengGongExit", "click GouMaiApple" + pack);
            Assert.Contains("appleNum: \"" + total + "\"", screen);
            Assert.Contains("GouMaiChengGongDiBan { \"Purchase complete\" }", screen);
            Assert.True(Sent("OnEvent", "购买" + pack + "苹果"));
        }
        Assert.Equal(884, UserData.Instance.AppleCount);
    }

    [Fact]
    public void MoneyBuysARoleOnlyWhenPaid()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        game.Do("click RoleShow", "pick 5");
        string screen = game.Do("click GouMaiRole");
        // Without payment, the money purchase fails and role 4 stays locked.
        Assert.Contains("RoleGouMaiChengGongDiBan { \"Purchase failed\" }", screen);
        Assert.False(UserData.Instance.CheckUnlockedRoleId(4));

        AnySDKIAP.getInstance().setPaidForTest(true);
        screen = game.Do("click Role_GouMaiChengGongExit", "click GouMaiRole");
        Assert.Contains("RoleGouMaiChengGongDiBan { \"Purchase complete\" }", screen);
        Assert.True(UserData.Instance.CheckUnlockedRoleId(4));
        // Closing the success panel returns to the role gallery.
        Assert.Contains("RoleView", game.Do("click Role_GouMaiChengGongExit"));
    }
}
