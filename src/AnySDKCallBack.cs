/*
 * Bridges the game to the AnySDK channel SDK and to TalkingData analytics. Awake registers this
 * component as the listener for payment, ads and user callbacks, starts the SDK, and starts
 * TalkingData with the channel the SDK reports. Purchase stores the chosen shop item in a shared
 * static and asks the SDK to pay. The SDK answers through IAPExternalCall, which reads the result
 * code, reports analytics and tells UIManager whether the item was bought. Static helpers forward
 * level, reward and charge events to both analytics back ends, and the static msg strings hold the
 * latest status text from each callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using anysdk;
using LitJson;


public class AnySDKCallBack : MonoBehaviour
{
    //静态的变量
    private static AnySDKCallBack _instance = null;
    /// <summary>
    /// msg1 and msg2 take the latest state name and message from the user and payment callbacks;
    /// which field gets which depends on the callback. msg4 holds the last product id passed to the
    /// SDK.
    /// </summary>
    public static string msg1 = "";
    public static string msg2 = "";
    public static string msg3 = "";
    public static string msg4 = "";
    public static string msg5 = "";

    public static string msg = "";
    public static string msg00 = "";
    public static string ads_msg1 = "";
    public static string ads_msg2 = "";
    public static string ads_msg3 = "";
    public static string ads_msg4 = "";
    public static string ads_msg5 = "";

    public static string ads_msg = "";
    public static string ads_msg00 = "";

    /// <summary>
    /// Replaced in Awake by the SDK's custom parameter, then passed as the channel to TalkingData
    /// at start and with every charge request.
    /// </summary>
    public static string strChannel = "Test";
    /// <summary>
    /// Order id fetched during the last payment callback; OnPurchseSuccess reports it to
    /// TalkingData as the charged order.
    /// </summary>
    public static string strOrderID = string.Empty;
    GUIStyle m_style = null;
 
    /// <summary>
    /// Credentials and login server passed to AnySDK init in Awake.
    /// </summary>
    private string appKey = "YOUR_ANYSDK_APP_KEY";
    private string appSecret = "YOUR_ANYSDK_APP_SECRET";
    private string privateKey = "YOUR_ANYSDK_PRIVATE_KEY";
    private string oauthLoginServer = "http://203.0.113.10/game/anysdk/api/user/login";

    private bool isPause = false;
 
    public delegate void eventOnCheckOrderId(string result);

    public static bool isShowBuyWindows = false;
    public static long UserGold = 0;

    public static int CheckCount = 0;
    /// <summary>
    /// Item of the current purchase, shared by Purchase, the payment callback, the UI notifications
    /// and the analytics helpers; it is null until the first Purchase call.
    /// </summary>
    static ShopItemProp currentShopItem = null;
    /// <summary>
    /// Awake subscribes OnOrderIdChecked, so invoking this with an order-check result parses it as
    /// JSON.
    /// </summary>
    public eventOnCheckOrderId handleOrderIdCheck;

    /// <summary>
    /// TalkingData account created by SetTDAccount; null before that call.
    /// </summary>
    public static  TDGAAccount account = null;

    private void OnDestroy()
    {
        // Ends the TalkingData session begun in Awake.
        TalkingDataGA.OnEnd();
    }
    private void Awake()
    {
        m_style = new GUIStyle();
        m_style.fontSize = 20;
        m_style.normal.textColor = Color.red;
        handleOrderIdCheck += OnOrderIdChecked;

        // Each listener name is the name of a method on this component. The SDK reaches the
        // private callbacks below only through these strings, so renaming a method breaks its
        // callback. The listeners are set before init, so results raised during init already have
        // a receiver.
        AnySDKIAP.getInstance().setListener(this, "IAPExternalCall");
        AnySDKAds.getInstance().setListener(this, "AdsExternalCall");
        AnySDKUser.getInstance().setListener(this, "UserExternalCall");
        AnySDK.getInstance().init(appKey, appSecret, privateKey, oauthLoginServer);
        // Read after init; TalkingData is then started with this value as its channel.
        strChannel = AnySDK.getInstance().getCustomParam();
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID",strChannel);
    }
    public static void  SetTDAccount()
    {

        // UserData's UserId must already be set; the nickname is attached only when it is not
        // empty.
        account = TDGAAccount.SetAccount(Singleton<UserData>.Instance.UserId);

        if (Singleton<UserData>.Instance.NickName!= string.Empty)
        {
            account.SetAccountName(Singleton<UserData>.Instance.NickName);
        }
    }
    //call back
    //用户系统回调
    void UserExternalCall(string msg)
    {
        Debug.Log("UserExternalCall("+msg+")");
        msg2 = msg;
        // If parsing fails before the code is read, code stays -1 and the switch does nothing,
        // leaving the exception text in msg1. If only the msg key is missing, code keeps its
        // parsed value and info stays empty.
        int code = -1;
        string info = string.Empty;
        try
        {
            Dictionary<string, string> data = AnySDKUtil.stringToDictionary(msg);
            code = Convert.ToInt32(data["code"]);
            info = data["msg"];
                       
               
        }
        catch (Exception e)
        {
            msg1 = "error:" + e.Message;
        }

        // Default summary. The login, logout, exit-page and account-switch cases overwrite msg2
        // with the bare message, while init cases and unhandled codes keep this form.
        msg2 = "code=" + code + ",msg=\n" + info;
        // Codes with empty cases (3, 6, 9–11, 13, 14, 17) change only msg2, which is set above.
        switch (code)
        {
            case 0://login or init 
                Debug.Log("InitwanchengkInitSuccess");
                msg1 = "kInitSuccess";
                Debug.Log("2222-init");
                break;
            case 1://init fail
                msg1 = "kInitFail";
                break;
            case 2://login success
                Debug.Log("login-3333");
                msg1 = "kLoginSuccess";
                msg2= info;
                Debug.Log("33333");
                break;
            case 3:
                break;
            case 6://login cancel
                break;
            case 5://login fail
                msg1 = "kLoginFail";
                msg2 = info;
                break;
            case 7://logout success
                msg1 = "kLogoutSuccess";
                msg2 = info;
                 Debug.Log("5555");
                break;
            case 8://logout fail
                msg1 = "kLogoutFail";
                msg2 = info;
                break;
            case 9://pay success
                break;
            case 10://pay faile
                break;
            case 11://pay cancel.
                break;
            case 12://exit page
                msg1 = "kExitPage";
                msg2 = info;
                break;
            case 13:
                break;
            case 14://anti-addiction.
                break;
            case 15://switch account success : PP
                msg1 = "kAccountSwitchSuccess";
                msg2 = info;
                break;
            case 16://switch account fail : PP
                msg1 = "kAccountSwitchFail";
                msg2 = info;
                break;
            case 17:
                break;
            default:
                break;
        }

    }
    //支付系统回调
    void IAPExternalCall(string msg)
    {
        Debug.Log("IAPExternalCall(" + msg + ")");
        // Unlike in UserExternalCall, parsing here is not wrapped. A message without a code or msg
        // key throws before any analytics or UI call.
        Dictionary<string, string> data = AnySDKUtil.stringToDictionary(msg);
        int code = Convert.ToInt32(data["code"]);
        string info = data["msg"];
        //   get the order id of this pay.
        string strOrderId = strOrderID = AnySDKIAP.getInstance().getOrderId(string.Empty);
        OnAnalyticsChargeRequest(strOrderId);
        // Set only by success (0) and by the in-progress case (7); every other code, including
        // codes with no case, runs the failure path below.
        bool bSucc = false;
        switch (code)
        {
            case 0:
                msg1 = info;
                msg2 = "Pay Success";
                bSucc = true;
                OnPurchseSuccess();
                break;
            case 1:
                msg1 = info;
                msg2 = "Pay Fail";
                break;
            case 2:                
                msg1 = info;
                msg2 = "Pay Cancel";               
                break;
            case 3:
                msg1 = info;
                msg2 = "kPayNetworkError";
                break;
            case 4:
                msg1 = info;
                msg2 = "kPayProductionInforIncomplete";
                break;
            // Code 7 logs a failed charge, resets the SDK pay state and calls Purchase again for
            // the same item. bSucc is set so the failure path below does not also run.
            case 7:
                {
                    msg1 = info;
                    msg2 = "kPayNowPaying";
                    OnPurchseFailAnalytics(strOrderId, info);
                    AnySDKIAP.getInstance().resetPayState();
                    bSucc = true;
                    Purchase(currentShopItem);

                }
                break;
            default:
                break;
        }
        // For codes 1–4 and unknown codes, this sends AnySDK onChargeFail with the order id and
        // message, then calls UIManager's purchase failure for the current item.
        if (false == bSucc)
        {
            OnPurchseFailAnalytics(strOrderId, info);
            OnPurchseFail(info);
        }
    }

    public static void OnAnalyticsAppleConsume(string name,int count)
    {
        TDGAItem.OnPurchase(name,1,count);
    }
    //支付请求
    public static void OnAnalyticsChargeRequest(string orderId)
    {
        // Without a current item nothing is reported, so payment callbacks that arrive before any
        // Purchase call log no charge request.
        if(currentShopItem == null)
        {
            return;
        }
        string strType;
        // PriceType 1 is reported as CNY and any other value as USD; for example, PriceType 2
        // gives USD.
        if(currentShopItem.PriceType == 1)
        {
            strType = "CNY";
        }
        else
        {
            strType = "USD";
        }
        TDGAVirtualCurrency.OnChargeRequest(
            orderId, currentShopItem.ItemName, currentShopItem.ItemPrice, strType,currentShopItem.ItemCount, strChannel);
    }
    //支付成功
    void OnAnalyticsChargeSuccess(string strOrderId)
    {
        TDGAVirtualCurrency.OnChargeSuccess(strOrderId);
    }
    //支付奖励
    public static void OnAnalyticsReward(int count,string Reason)
    {
        TDGAVirtualCurrency.OnReward(count, Reason);
    }
    //关卡开始
    public static void OnAnalyticsEventStart(string eventId)
    {
        TDGAMission.OnBegin(eventId);
    }
    //关卡完成
    public static void OnAnalyticsEventFinish(string eventId)
    {
        TDGAMission.OnCompleted(eventId);
    }
    //关卡失败
    public static void OnAnalyticsEventFail(string eventId,string cause)
    {
        TDGAMission.OnFailed(eventId, cause);
    }
    /// <summary>
    /// Records the item first so that later callbacks and analytics refer to it. The pay request is
    /// sent only when the global SDK type is ANDROID; on other types this call only stores the
    /// item.
    /// </summary>
    public static void Purchase(ShopItemProp sp)
    {
        currentShopItem = sp;
        if (GlobalManager.GloCurrentSdkType == SdkType.ANDROID)
        {
            Dictionary<string, string> pInfo = new Dictionary<string, string>();
            pInfo["Product_Count"] = "1";
            pInfo["Product_Price"] = sp.ItemPrice.ToString();
            pInfo["Product_Id"] = sp.ItemId;
            msg4 = sp.ItemId;
            pInfo["Product_Name"] = sp.ItemName;
            pInfo["Server_Id"] = "1";
            // The current user id fills user_id, game_user_id and EXT, while the server and role
            // fields are fixed values.
            pInfo["user_id"] = Singleton<UserData>.Instance.UserId;
            pInfo["game_user_id"] = Singleton<UserData>.Instance.UserId;
            pInfo["Role_Id"] = "123456";
            pInfo["channel_number"] = AnySDK.getInstance().getChannelId();
            pInfo["EXT"] = Singleton<UserData>.Instance.UserId;
            pInfo["Role_Name"] = "test";
            pInfo["Role_Grade"] = "1";
            pInfo["Role_Balance"] = "12";

            AnySDKIAP.getInstance().payForProduct(pInfo, string.Empty);

        }
    }

    //-------------------------------支付状态检测----------------------------
    void OnOrderIdChecked(string result)
    {
        // Expects a JSON object with an errno key. Only errno "0" leads on to data.pay_status, and
        // both values are read as strings and compared with "0" and "1".
        JsonData dt = JsonMapper.ToObject(result);
        if (dt != null && dt.Keys.Contains("errno"))
        {
            string errno = (string)dt["errno"];
            if (errno.Equals("0"))
            {
                if (dt.Keys.Contains("data"))
                {
                    JsonData data = dt["data"];
                    if (data.Keys.Contains("pay_status"))
                    {
                        string statu = (string)data["pay_status"];
                        if (statu.Equals("1"))
                        {
                        }
                    }
                 
                }
            }
            else
            {
            }
        }
    
    }

    void OnPurchseSuccess()
    {
        // Relies on Purchase having set currentShopItem and on IAPExternalCall having set
        // strOrderID before this runs.
        UIManager.instance.OnBuySucceed(currentShopItem);
        OnAnalyticsChargeSuccess(strOrderID);
    }

    public void OnPurchseFail(string error)
    {
        // Notifies UIManager with the current item; the analytics side of a failure is sent by
        // OnPurchseFailAnalytics.
        UIManager.instance.OnPurchaseFail(currentShopItem);
    }

    void OnChargeSuccessAnalytics(string strOrderId)
    {
        // Sends the order id alone as a string parameter to AnySDK's onChargeSuccess; TalkingData
        // success is reported separately by OnAnalyticsChargeSuccess.
        AnySDKParam param = new AnySDKParam(strOrderId);
        AnySDKAnalytics.getInstance().callFuncWithParam("onChargeSuccess", param);
    }

    public static void OnPurchseFailAnalytics(string strOrderId,string error)
    {
        Dictionary<string, string> paramList = new Dictionary<string, string> ();
        paramList["Order_Id"]=strOrderId;
        paramList["Fail_Reason"] = error;

        AnySDKParam param = new AnySDKParam (paramList);
        AnySDKAnalytics.getInstance().callFuncWithParam("onChargeFail", param);
        
    }

    public static void OnPlayerRewardAnalytics(ShopItemProp sip,string Reason)
    {
        // sip must not be null; its type and count are sent as strings.
        Dictionary<string, string> paramList = new Dictionary<string, string>();
        paramList["Item_Id"] = sip.ItemId;
        paramList["Item_Type"] = sip.ItemType.ToString();
        paramList["Item_Count"] = sip.ItemCount.ToString();
        paramList["Use_Reason"] = Reason;

        AnySDKParam param = new AnySDKParam(paramList);
        AnySDKAnalytics.getInstance().callFuncWithParam("onReward", param);
    }

    public static void OnEventStartAnalytics(int eventId)
    {
        Dictionary<string, string> paramList = new Dictionary<string, string>();
        paramList["Level_Id"] = eventId.ToString();
        // Seq_Num is always "1" here, and Fail_Reason in OnEventFailAnalytics is always "1",
        // whatever the level.
        paramList["Seq_Num"] = "1";
        AnySDKParam param = new AnySDKParam(paramList);
        AnySDKAnalytics.getInstance().callFuncWithParam("startLevel", param);
    }

    public static void OnEventFinishAnalytics(int eventId)
    {
        // finishLevel gets the level id as a bare int parameter, unlike startLevel and failLevel,
        // which take a keyed map.
        AnySDKParam param = new AnySDKParam(eventId);
        AnySDKAnalytics.getInstance().callFuncWithParam("finishLevel", param);
    }

    public static void OnEventFailAnalytics(int eventId)
    {
        Dictionary<string, string> paramList = new Dictionary<string, string>();
        paramList["Level_Id"] = eventId.ToString();
        paramList["Fail_Reason"] = "1";
        AnySDKParam param = new AnySDKParam(paramList);
        AnySDKAnalytics.getInstance().callFuncWithParam("failLevel", param);
    }
    #region base function of QHSDK
    ///游戏暂时进入后台时调用
    void OnApplicationFocus(bool focusStatus)
    {
        // Acts only while isPause is true: losing focus hides the SDK toolbar, and regaining focus
        // shows it at the top-left.
        if (isPause)
        {
            msg1 = "OnApplicationFocus" + focusStatus;

            if (!focusStatus)
            { 
                hideToolBar();
            }
            else
            { 
                showToolBar(ToolBarPlace.kToolBarTopLeft);
            }
        }

    }

    ///游戏暂时进入后台时调用
    void OnApplicationPause(bool focusStatus)
    {
        if (isPause)
        {
            msg2 = "OnApplicationPause" + focusStatus;

            // Here true means the app is pausing, so the analytics session stops; resuming starts
            // a new session.
            if (focusStatus)
            {
                AnySDKAnalytics.getInstance().stopSession();

            }
            else
            {
                AnySDKAnalytics.getInstance().startSession();

            }
        }

    }

    void OnGUI() {
    }

    /// 暂停SDK
    private void pauseSDK()
    {
        // Each SDK wrapper below checks isFunctionSupported first, so on channels without that
        // function the call does nothing.
        if (AnySDKUser.getInstance().isFunctionSupported("nativePause"))
        {
            msg1 = "nativePause";
            AnySDKUser.getInstance().callFuncWithParam("nativePause", (List<AnySDKParam>)null);
        }
    }
    /// 获取订单号
    private void getOrderId()
    {
        String orderId = AnySDKIAP.getInstance().getOrderId(string.Empty);
        Debug.Log("AnySDK@ getOrder id " + orderId);
    }
    private void showToolBar(ToolBarPlace align)
    {
        if (AnySDKUser.getInstance().isFunctionSupported("showToolBar"))
        {
            // The toolbar position goes to the SDK as its int value.
            AnySDKParam data = new AnySDKParam((int)align);
            AnySDKUser.getInstance().callFuncWithParam("showToolBar", data);
        }
    }
    private void hideToolBar()
    {
        if (AnySDKUser.getInstance().isFunctionSupported("hideToolBar"))
        {
            AnySDKUser.getInstance().callFuncWithParam("hideToolBar", (List<AnySDKParam>)null);
        }
    }

    private void antiAddictionQuery()
    {
        if (AnySDKUser.getInstance().isFunctionSupported("antiAddictionQuery"))
        {
            AnySDKUser.getInstance().callFuncWithParam("antiAddictionQuery", (List<AnySDKParam>)null);
        }
    }

    private void realNameRegister()
    {
        if (AnySDKUser.getInstance().isFunctionSupported("realNameRegister"))
        {
            AnySDKUser.getInstance().callFuncWithParam("realNameRegister", (List<AnySDKParam>)null);
        }
    }

    private void submitLoginGameRole()
    {
        if (AnySDKUser.getInstance().isFunctionSupported("submitLoginGameRole"))
        {
            Dictionary<string, string> pInfo = new Dictionary<string, string>();
            // Role and zone values are fixed, and dataType "1" and ext "login" are sent with them.
            pInfo["roleId"] = "123456";
            pInfo["roleName"] = "test";
            pInfo["roleLevel"] = "10";
            pInfo["zoneId"] = "123";
            pInfo["zoneName"] = "test";
            pInfo["dataType"] = "1";
            pInfo["ext"] = "login";
            AnySDKParam data = new AnySDKParam(pInfo);
            AnySDKUser.getInstance().callFuncWithParam("submitLoginGameRole", data);
        }
    }
    #endregion
}
