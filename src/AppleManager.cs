/*
 * Reads a JSON array from a Resources text asset and appends one ShopItemProp per element to
 * ApplePurchaseList, which stays empty until Init runs.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class AppleManager : Singleton<AppleManager>
{
    private string dataPath = "Data/AppleData";

    //配置信息
    private ArrayList applePurchaseList = new ArrayList();
    public ArrayList ApplePurchaseList
    {
        get { return applePurchaseList; }
    }

    //初始化
    public void Init()
    {
        TextAsset textAsset = Resources.Load(dataPath) as TextAsset;
        string allText = textAsset.text;

        JsonData dt = JsonMapper.ToObject(allText);
        if (dt != null)
        {
            Parse(dt);
        }
    }
    //解析
    private void Parse(JsonData jd)
    {
        // Each key is optional, and an absent key leaves that field at its default. The list is
        // never cleared, so a second call to Init lists every item twice.
        for (int i = 0; i < jd.Count; i++)
        {
            JsonData item = jd[i];
            ShopItemProp sip = new ShopItemProp();
            if (item.Keys.Contains("Id"))
            {
                sip.Id = (int)item["Id"];
            }
            if (item.Keys.Contains("ItemName"))
            {
                sip.ItemName = (string)item["ItemName"];
            }
            if (item.Keys.Contains("ItemPrice"))
            {
                // Going through ToString accepts both integer and decimal JSON numbers, so 6
                // becomes 6f and 0.99 becomes 0.99f.
                sip.ItemPrice = float.Parse(item["ItemPrice"].ToString());
            }
            if (item.Keys.Contains("PriceType"))
            {
                sip.PriceType = (int)item["PriceType"];
            }
            if (item.Keys.Contains("ItemId"))
            {
                sip.ItemId = (string)item["ItemId"];
            }
            if (item.Keys.Contains("ItemType"))
            {
                // The stored integer maps to PurchaseItemType by value, so 3 gives PIT_APPLE and
                // -1 gives PIT_NONE.
                sip.ItemType = (PurchaseItemType)(int.Parse(item["ItemType"].ToString()));
            }
            if (item.Keys.Contains("ItemCount"))
            {
                sip.ItemCount = (int)item["ItemCount"];
            }
            applePurchaseList.Add(sip);
        }
    }
}
