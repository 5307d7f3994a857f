// Stand-in for AnySDK, the billing and analytics SDK. Billing never takes money: a payment answers
// unpaid, through the listener's method named at setListener, as the SDK does; only a test's own
// call to setPaidForTest makes it answer paid. Analytics calls are kept, with their values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace anysdk
{
    public enum ToolBarPlace
    {
        kToolBarTopLeft = 1,
        kToolBarTopRight,
        kToolBarMidLeft,
        kToolBarMidRight,
        kToolBarBottomLeft,
        kToolBarBottomRight
    }

    public class AnySDKParam
    {
        public readonly object value;

        public AnySDKParam(string value)
        {
            this.value = value;
        }

        public AnySDKParam(int value)
        {
            this.value = value;
        }

        public AnySDKParam(Dictionary<string, string> value)
        {
            this.value = value;
        }
    }

    public static class AnySDKUtil
    {
        // Reads back the "key=value&key=value" messages that the SDK's listeners get.
        public static Dictionary<string, string> stringToDictionary(string message)
        {
            return message.Split('&').Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : string.Empty);
        }

        internal static void Answer(MonoBehaviour listener, string function, int code, string message)
        {
            if (listener != null)
            {
                listener.gameObject.SendMessage(function, "code=" + code + "&msg=" + Uri.EscapeDataString(message));
            }
        }
    }

    public class AnySDK
    {
        static readonly AnySDK instance = new AnySDK();

        public static AnySDK getInstance()
        {
            return instance;
        }

        // Reports its result through the user system's listener, when one is set.
        public void init(string appKey, string appSecret, string privateKey, string authLoginServer)
        {
            AnySDKUser user = AnySDKUser.getInstance();
            AnySDKUtil.Answer(user.listener, user.function, 0, "init success");
        }

        public string getCustomParam()
        {
            return "standin";
        }

        public string getChannelId()
        {
            return "000000";
        }
    }

    public class AnySDKIAP
    {
        static readonly AnySDKIAP instance = new AnySDKIAP();
        MonoBehaviour listener;
        string function;
        bool paid;
        string orderId = string.Empty;

        public static AnySDKIAP getInstance()
        {
            return instance;
        }

        public void setListener(MonoBehaviour gameObject, string functionName)
        {
            listener = gameObject;
            function = functionName;
        }

        // Tests only: whether the next payments answer paid.
        public void setPaidForTest(bool paid)
        {
            this.paid = paid;
        }

        /// <summary>
        /// Answers within the call, before payForProduct returns; in AnySDK the result arrives
        /// later from the payment plugin.
        /// </summary>
        public void payForProduct(Dictionary<string, string> info, string pluginId)
        {
            orderId = Guid.NewGuid().ToString("N");
            Console.WriteLine("[billing] " + info["Product_Name"] + " for " + info["Product_Price"] + ": " + (paid ? "paid" : "unpaid"));
            AnySDKUtil.Answer(listener, function, paid ? 0 : 1, paid ? "pay success" : "pay fail");
        }

        public string getOrderId(string pluginId)
        {
            return orderId;
        }

        /// <summary>
        /// Empty here; in AnySDK it resets the pay state so that a new payment can be started.
        /// </summary>
        public void resetPayState()
        {
        }
    }

    public class AnySDKAds
    {
        static readonly AnySDKAds instance = new AnySDKAds();

        public static AnySDKAds getInstance()
        {
            return instance;
        }

        /// <summary>
        /// The listener is dropped here, so no ads callback is ever sent; AnySDK keeps it to report
        /// ad results.
        /// </summary>
        public void setListener(MonoBehaviour gameObject, string functionName)
        {
        }
    }

    public class AnySDKUser
    {
        static readonly AnySDKUser instance = new AnySDKUser();
        internal MonoBehaviour listener;
        internal string function;

        public static AnySDKUser getInstance()
        {
            return instance;
        }

        public void setListener(MonoBehaviour gameObject, string functionName)
        {
            listener = gameObject;
            function = functionName;
        }

        // This stand-in supports none of the optional user functions.
        public bool isFunctionSupported(string functionName)
        {
            return false;
        }

        /// <summary>
        /// Does nothing here; AnySDK passes the call to the channel's user plugin function of that
        /// name.
        /// </summary>
        public void callFuncWithParam(string functionName, AnySDKParam param)
        {
        }

        public void callFuncWithParam(string functionName, List<AnySDKParam> param)
        {
        }
    }

    public class AnySDKAnalytics
    {
        static readonly AnySDKAnalytics instance = new AnySDKAnalytics();

        // Every call, as the function's name and its parameter.
        public readonly List<KeyValuePair<string, AnySDKParam>> calls = new List<KeyValuePair<string, AnySDKParam>>();

        public static AnySDKAnalytics getInstance()
        {
            return instance;
        }

        public void callFuncWithParam(string functionName, AnySDKParam param)
        {
            calls.Add(new KeyValuePair<string, AnySDKParam>(functionName, param));
        }

        public void startSession()
        {
            calls.Add(new KeyValuePair<string, AnySDKParam>("startSession", null));
        }

        public void stopSession()
        {
            calls.Add(new KeyValuePair<string, AnySDKParam>("stopSession", null));
        }
    }
}
