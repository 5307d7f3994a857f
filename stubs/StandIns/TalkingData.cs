// Stand-in for the TalkingData analytics SDK: nothing is sent anywhere; each call is kept, with
// its name first and then its values, so a test can read what the game sent.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static readonly List<object[]> sent = new List<object[]>();

    internal static void Keep(params object[] call)
    {
        sent.Add(call);
    }

    public static void OnStart(string appId, string channelId)
    {
        Keep("OnStart", appId, channelId);
    }

    public static void OnEnd()
    {
        Keep("OnEnd");
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        Keep("OnEvent", actionId, parameters);
    }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Keep("SetAccount", accountId);
        return new TDGAAccount();
    }

    public void SetAccountName(string accountName)
    {
        TalkingDataGA.Keep("SetAccountName", accountName);
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        TalkingDataGA.Keep("OnPurchase", item, itemNumber, priceInVirtualCurrency);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Keep("OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        TalkingDataGA.Keep("OnChargeSuccess", orderId);
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        TalkingDataGA.Keep("OnReward", virtualCurrencyAmount, reason);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        TalkingDataGA.Keep("OnBegin", missionId);
    }

    public static void OnCompleted(string missionId)
    {
        TalkingDataGA.Keep("OnCompleted", missionId);
    }

    public static void OnFailed(string missionId, string cause)
    {
        TalkingDataGA.Keep("OnFailed", missionId, cause);
    }
}
