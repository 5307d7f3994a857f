/*
 * Tests that run the game against a local HTTP listener from Game.Server. They check the
 * leaderboard flow and the order check that the game sends to that server. Stopping the listener
 * partway through shows how the game behaves once the server cannot be reached.
 */
using System.Net;
using LitJson;
using UnityEngine;
using Xunit;

public class ServerTests
{
    [Fact]
    public void LeaderboardAsksANicknameThenShowsTheRanks()
    {
        if (Fresh.Elsewhere(this)) return;
        string server = Game.Server(out HttpListener listener);
        using Game game = new Game(server);
        UserData.Instance.BestScore = 7;
        // With no nickname stored, opening the leaderboard first asks for one.
        Assert.Contains("Lable_InputField { \"Enter your nickname\" }", game.Do("click PaiHang"));

        // Saving the typed name fills the rank labels with that name, score 7 and rank 1.
        string screen = game.Do("type Ann", "click OnClickInputFirldSave");
        Assert.Equal("Ann", UserData.Instance.NickName);
        Assert.Contains("Label_mingCiNiCheng { \"Ann\" }", screen);
        Assert.Contains("Label_mingCiFenShu { \"7\" }", screen);
        Assert.Contains("Label_dangQianPaiMing { \"1\" }", screen);
        Assert.DoesNotContain("Label_mingCi", game.Do("click PaiHangExit"));
        // Closing the leaderboard must also clear the text of the first child label.
        Assert.Equal(string.Empty, UIManager.instance.Label_mingCiNiCheng.transform.GetChild(0).GetComponent<UILabel>().text);

        listener.Stop();
        // Once the server is stopped, the leaderboard shows neither ranks nor the nickname prompt.
        screen = game.Do("click PaiHang");
        Assert.DoesNotContain("Label_dangQianPaiMing", screen);
        Assert.DoesNotContain("Lable_InputField", screen);
    }

    [Fact]
    public void OrderCheckReachesTheHandlerUnpaid()
    {
        if (Fresh.Elsewhere(this)) return;
        string server = Game.Server(out HttpListener listener);
        using Game game = new Game(server);
        string reply = null;
        AnySDKCallBack callBack = GameObject.Find("Main").GetComponent<AnySDKCallBack>();
        // The combined delegate calls the game's handler first, then the lambda that keeps the
        // reply. The reply is read right after the call, so the callback must already have run.
        NetworkManager.instance.checkOrderId("order-1", callBack.handleOrderIdCheck + (result => reply = result));
        JsonData answer = JsonMapper.ToObject(reply);
        Assert.Equal("0", (string)answer["errno"]);
        Assert.Equal("0", (string)answer["data"]["pay_status"]);

        WWWForm forged = new WWWForm();
        forged.AddField("order_id", "order-1");
        forged.AddField("time", "2026-01-01 00:00:00");
        forged.AddField("app_key", "YOUR_APP_KEY");
        // The sign is computed over a different order id than the one sent, so the server must
        // reject the request with errno 1.
        forged.AddField("sign", NetworkManager.MD5("YOUR_APP_KEY" + "order-2" + "2026-01-01 00:00:00"));
        Assert.Equal("1", (string)JsonMapper.ToObject(new WWW(NetworkManager.instance.checkOrderURL, forged).text)["errno"]);
        listener.Stop();
    }
}
