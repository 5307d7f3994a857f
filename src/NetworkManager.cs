/*
 * Sends two kinds of form POST through coroutines and hands each reply to a callback. Order checks
 * are signed with an MD5 hash. Ranking requests get a JSON reply that is parsed into a shared list
 * of UserInfo entries. The component persists across scenes and exposes itself through a static
 * instance.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class NetworkManager : MonoBehaviour
{
    public static NetworkManager instance;
    public string rankUrl = "http://203.0.113.10/game/gate/pets/gate.php";
    public string checkOrderURL = "http://203.0.113.10/game/anysdk/api/payment/check_order";
    private ArrayList rankingList = new ArrayList();
    string order_id;

    AnySDKCallBack anySdkCb;
    GUIStyle style;

    private string msg1, msg2, msg3;

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // Set on each Awake, so the most recently awakened component is the one reachable through
        // instance.
        instance = this;
    }

    void Start()
    {
        style = new GUIStyle();
        style.fontSize = 40;
        style.normal.textColor = Color.red;
        anySdkCb = GameObject.Find("Main").GetComponent<AnySDKCallBack>();
    }

    //MD5签名
    public static string MD5(string myString)
    {
        MD5CryptoServiceProvider hasher = new MD5CryptoServiceProvider();
        byte[] bytes = Encoding.UTF8.GetBytes(myString);
        byte[] hash = hasher.ComputeHash(bytes);
        hasher.Clear();
        string str = string.Empty;
        // Each byte becomes lowercase hex, and PadLeft restores the leading zero: 0x0A gives "a",
        // then "0a". A 16-byte hash therefore yields 32 characters.
        for (int i = 0; i < hash.Length; i++)
        {
            str += hash[i].ToString("x").PadLeft(2, '0');
        }
        return str;
    }

    public void checkOrderId(string orderId, AnySDKCallBack.eventOnCheckOrderId handleCheck)
    {
        
        order_id = orderId;
        msg1 = order_id;
        // Starting the coroutine by name passes handleCheck as its single argument.
        StartCoroutine("loadCheckOrderId", handleCheck);
    }

    IEnumerator loadCheckOrderId(AnySDKCallBack.eventOnCheckOrderId handleCheck)
    {
        msg2 = order_id;

        string time = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss");
        WWWForm form = new WWWForm();
        form.AddField("order_id", order_id);
        form.AddField("time", time);
        form.AddField("ver", 1);//默认必传为1
        form.AddField("app_key", "YOUR_APP_KEY");

        // The signature covers the same time string that is sent in the form, so both must come
        // from this one DateTime.Now call.
        string md5Str = MD5("YOUR_APP_KEY" + order_id + time);
        form.AddField("sign", md5Str);

        WWW w = new WWW(checkOrderURL, form);

        yield return w;
        // On a network error only msg3 is set; handleCheck is called only when a reply arrives.
        if (!string.IsNullOrEmpty(w.error))
        {
            msg3 = w.error;
        }
        else
        {
            msg3 = w.text;
            handleCheck(w.text);
        }
    }

    /// <summary>
    /// 获取排行榜数据
    /// </summary>
    public void getRankingList(UIManager.eventGetRanking handleRanking)
    {
        // The list is cleared here and refilled by Parse. The callback receives this same
        // instance, so its contents change on the next request.
        rankingList.Clear();
        StartCoroutine("loadRankingData", handleRanking);
    }

    IEnumerator loadRankingData(UIManager.eventGetRanking e)
    {

        WWWForm form = new WWWForm();
        form.AddField("uid", Singleton<UserData>.Instance.UserId);
        form.AddField("nickname", Singleton<UserData>.Instance.NickName);
        form.AddField("channel", "test");
        form.AddField("score", Singleton<UserData>.Instance.BestScore);
        form.AddField("rows", 8);
        WWW w = new WWW(rankUrl, form);
        yield return w;
        //网络不正常
        if (!string.IsNullOrEmpty(w.error))
        {
            // A null argument marks a network error. A reply without rank data still produces a
            // list, possibly an empty one.
            e(null);
        }
        else
        {
            Parse(w.text);
            e(rankingList);
        }
    }
    private void Parse(string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return;
        }
        
        JsonData jd = JsonMapper.ToObject(data);
        // The player's own rank, if present, is added first with only Ranking set, ahead of the
        // ranklist entries.
        if (jd.Keys.Contains("rank"))
        {
            UserInfo info = new UserInfo();
            info.Ranking = int.Parse(jd["rank"].ToString());
            rankingList.Add(info);
        }
        if (jd.Keys.Contains("ranklist"))
        {
            JsonData jdd = jd["ranklist"];

            for (int i = 0; i < jdd.Count; i++)
            {
                UserInfo userInfo = new UserInfo();
                JsonData obj = jdd[i];
                // Numbers are read through ToString and int.Parse, which accepts JSON values
                // stored either as integers or as numeric strings.
                userInfo.Ranking = int.Parse(obj["rank"].ToString());
                userInfo.NickName = (string)obj["nickname"];
                userInfo.BestScore = int.Parse(obj["score"].ToString());
                rankingList.Add(userInfo);
            }
        }
    }
}
