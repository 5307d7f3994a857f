/*
 * Builds a single list of shop items from every role and from AppleManager's ready-made items,
 * then looks items up by id and type. Init appends without clearing, so each call adds duplicates.
 */
using System.Collections;
using UnityEngine;

public class PurchaseManager : Singleton<PurchaseManager>
{
    private ArrayList allPurchaseList = new ArrayList();

    public ArrayList AllPurchaseList
    {
        get
        {
            return allPurchaseList;
        }
    }
    /// <summary>
    /// Uses a linear search and returns the first item whose id and type both match, or null when
    /// none does, so callers must handle null.
    /// </summary>
    public ShopItemProp getPurchaseItem(int id, PurchaseItemType itemType)
    {
        for (int i = 0; i < allPurchaseList.Count; i++)
        {
            ShopItemProp shopItem = (ShopItemProp)allPurchaseList[i];
            if(shopItem.Id==id&&shopItem.ItemType==itemType)
            {
                return shopItem;
            }
        }
        return null;
    }
    public void Init()
    {
        foreach(RoleProp roleProp in Singleton<RoleManager>.Instance.RoleList)
        {
            ShopItemProp purchaseRole = new ShopItemProp();
            purchaseRole.Id = roleProp.Id;
            purchaseRole.ItemName = roleProp.Name;
            purchaseRole.ItemPrice = roleProp.Price;
            purchaseRole.PriceType = roleProp.PriceType;
            purchaseRole.ItemType = PurchaseItemType.Role;
            purchaseRole.ItemId = roleProp.ItemId;
            // A role is sold as a single unit.
            purchaseRole.ItemCount = 1;
            allPurchaseList.Add(purchaseRole);
        }

        foreach (ShopItemProp item in Singleton<AppleManager>.Instance.ApplePurchaseList)
        {
            allPurchaseList.Add(item);
        }
    }

}
