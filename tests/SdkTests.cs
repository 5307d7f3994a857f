/*
 * Tests that drive a running game through its SDK wrappers and check what each wrapper prints to
 * the screen or records. Shared game state resets between tests only through Fresh.Elsewhere and a
 * new Game. Analytics checks read the calls recorded on TalkingDataGA and AnySDKAnalytics after
 * each action. The order of steps inside a test matters, because later steps depend on the
 * sign-in, payment or unlock state that earlier steps leave behind.
 */
using System.Collections.Generic;
using System.Linq;
using anysdk;
using Facebook.Unity.Example;
using UnityEngine;
using Xunit;

public class SdkTests
{
    /// <summary>
    /// Finds the most recent recorded call whose first element is the call name; the later elements
    /// are its arguments. LINQ Last throws if no such call was recorded.
    /// </summary>
    static object[] Last(string call)
    {
        return TalkingDataGA.sent.Last(c => (string)c[0] == call);
    }

    [Fact]
    public void ShareLogsInSharesTheStoreLinkAndCountsIt()
    {
        // Every test starts with this guard and returns early when Fresh.Elsewhere reports true.
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        // One click has to log in with the friends permission, share the store link and send the
        // share event.
        string screen = game.Do("click FenXiang");
        Assert.Contains("[Facebook] logged in with user_friends", screen);
        Assert.Contains("[Facebook] shared https://play.google.com/store/apps/details?id=", screen);
        Assert.Equal("FacebookShare", Last("OnEvent")[1]);
    }

    [Fact]
    public void FacebookAnswersGoThroughTheHandlers()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        FaceBookSDK facebook = GameObject.Find("Main").GetComponent<FaceBookSDK>();
        facebook.GetMe();
        // GetMe runs before any login here, so it must report an error. The Share call below logs
        // in, and only after that does GetMe succeed.
        Assert.Contains("Error - Check log for details", game.Do());
        facebook.Share();
        facebook.GetMe();
        Assert.Contains("[Facebook] GET /me" + System.Environment.NewLine + "Success - Check log for details", game.Do());
        facebook.GetFriends();
        Assert.Contains("[Facebook] GET /me/friends" + System.Environment.NewLine + "Success - Check log for details", game.Do());
        facebook.GetMePhoto();
        Assert.Contains("[Facebook] GET /me/picture", game.Do());
    }

    [Fact]
    public void GooglePlaySignsInOnce()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        // Sign-in happens at startup, so the first Do already shows it without an Authenticate
        // call.
        GoolglePlaySDK googlePlay = GoolglePlaySDK.Instance();
        Assert.Contains("[Google Play] signed in", game.Do());
        Assert.True(googlePlay.Authenticated);
        googlePlay.Init();
        // A second Authenticate while signed in is ignored, so the output must not show a new
        // sign-in.
        googlePlay.Authenticate();
        string printed = game.Do();
        Assert.Contains("Ignoring repeated call to Authenticate().", printed);
        Assert.DoesNotContain("signed in", printed);
        googlePlay.SignOut();
        Assert.False(googlePlay.Authenticated);
        // SignOut clears the authenticated state, so this Authenticate signs in again.
        googlePlay.Authenticate();
        googlePlay.ShowLeaderboardUI();
        printed = game.Do();
        Assert.Contains("[Google Play] signed in", printed);
        Assert.Contains("[Google Play] leaderboards", printed);
    }

    [Fact]
    public void AnalyticsGetWhatTheGameComputed()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        Assert.Equal(UserData.Instance.UserId, Last("SetAccount")[1]);

        game.Do("click GouMaiApple168");
        string order = AnySDKIAP.getInstance().getOrderId(string.Empty);
        // 0.99f is widened to double, which gives a value slightly off 0.99, so the expected price
        // casts it the same way to match exactly. The apple count 168 is compared as a double.
        Assert.Equal(new object[] { "OnChargeRequest", order, "168 apples", (double)0.99f, "USD", 168.0, "standin" }, Last("OnChargeRequest"));
        // An unpaid order is reported to the second analytics channel as a failed charge carrying
        // the same order id.
        KeyValuePair<string, AnySDKParam> fail = AnySDKAnalytics.getInstance().calls.Last();
        Assert.Equal("onChargeFail", fail.Key);
        Assert.Equal(order, ((Dictionary<string, string>)fail.Value.value)["Order_Id"]);

        // With the paid flag set, this purchase is expected to go through. The tests then expect
        // the CNY currency and a success event with the new order id.
        AnySDKIAP.getInstance().setPaidForTest(true);
        AnySDKCallBack.Purchase(new ShopItemProp { Id = 1, ItemName = "local pack", ItemPrice = 6, PriceType = 1, ItemId = "local", ItemType = PurchaseItemType.Apple, ItemCount = 60 });
        order = AnySDKIAP.getInstance().getOrderId(string.Empty);
        Assert.Equal("CNY", Last("OnChargeRequest")[4]);
        Assert.Equal(order, Last("OnChargeSuccess")[1]);

        UserData.Instance.AppleCount = 100;
        // With 100 apples, buying the role picked here records a purchase of 1 item at 50 apples.
        game.Do("click RoleShow", "pick 2", "click AppleGouMaiRole");
        Assert.Equal(new object[] { "OnPurchase", "apple", 1, 50.0 }, Last("OnPurchase"));
        // The integer reward 5 arrives as the double 5.0.
        AnySDKCallBack.OnAnalyticsReward(5, "gift");
        Assert.Equal(new object[] { "OnReward", 5.0, "gift" }, Last("OnReward"));
        AnySDKCallBack.OnAnalyticsEventFail("level 1", "water");
        Assert.Equal(new object[] { "OnFailed", "level 1", "water" }, Last("OnFailed"));
        AnySDKCallBack.OnEventStartAnalytics(3);
        Assert.Equal("3", ((Dictionary<string, string>)AnySDKAnalytics.getInstance().calls.Last().Value.value)["Level_Id"]);
    }

    [Fact]
    public void LotteryUnlocksOnlyLockedRolesAndSavesThem()
    {
        if (Fresh.Elsewhere(this)) return;
        string data;
        using (Game game = new Game())
        {
            data = game.data;
            RoleManager roles = RoleManager.Instance;
            // One role starts unlocked, so unlocking 3 gives 4.
            roles.RandomUnlockRoles(3);
            Assert.Equal(4, roles.UnlockedRoleCount());
            Assert.InRange(roles.GetRondomUnlockedRoleId(), 1, 5);
            int locked = roles.GetRondomLockedRoleId();
            Assert.False(roles.CheckUnlockRoleId(locked));

            // Only 2 roles are still locked, so asking for 5 unlocks just those 2. The next step
            // returns 0 once none are locked.
            roles.RandomUnlockRoles(5);
            Assert.Equal(6, roles.UnlockedRoleCount());
            Assert.Equal(0, roles.GetRondomLockedRoleId());
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, UserData.Instance.UnlockedRoleIds.Cast<int>().OrderBy(id => id));

            UserData.Instance.AddRoleGiftBag(2);
            // Adding the same gift bag twice still leaves it marked.
            UserData.Instance.AddRoleGiftBag(2);
            Assert.True(UserData.Instance.CheckRoleGiftBag(2));
            Assert.False(UserData.Instance.CheckRoleGiftBag(3));
        }
        // A new run starts from the data string taken at the start of the using block. After
        // picking another role, it must reach the start-game screen.
        Assert.Contains("RoleStartGame", Game.Run(data, "click RoleShow\npick other\n"));
    }

    [Fact]
    public void LotteryDrawsFollowTheRates()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        List<RoleProp> roles = RoleManager.Instance.RoleList.Cast<RoleProp>().ToList();
        int[] draws = new int[roles.Count];
        // Draws 20000 times and counts results by role Id, so every Id must be a valid index below
        // the role count.
        for (int i = 0; i < 20000; i++)
        {
            draws[RoleManager.Instance.getNiuDanRandomRole()]++;
        }
        foreach (RoleProp role in roles)
        {
            // Rate is a percentage. A role with Rate 30 must land between 0.28 and 0.32 of the
            // draws.
            Assert.InRange(draws[role.Id] / 20000.0, role.Rate / 100.0 - 0.02, role.Rate / 100.0 + 0.02);
        }
    }

    [Fact]
    public void SamplesMoveTurnAndOpenTheSite()
    {
        if (Fresh.Elsewhere(this)) return;
        using Game game = new Game();
        GameObject sample = new GameObject("sample");
        sample.AddComponent<MoveSample>();
        sample.AddComponent<RotateSample>();
        sample.AddComponent<SampleInfo>();
        // After one frame, the samples have moved x to 2 and turned the x angle to 90.
        game.Do("frames 1");
        Assert.Equal(2, sample.transform.position.x);
        Assert.Equal(90, sample.transform.eulerAngles.x);

        // Setting the clicked button before OnGUI makes the info sample's link button count as
        // pressed, which opens the browser.
        GUILayout.clicked = "http://itween.pixelplacement.com";
        sample.SendMessage("OnGUI");
        Assert.StartsWith("iTween can spin", GUILayout.drawn[0]);
        Assert.Contains("[browser] open http://itween.pixelplacement.com", game.Do());
    }
}
