/// <summary>
/// Holds one shop entry's data: numeric id, display name, price with a numeric price type, string
/// item id, purchase category and count. Each property gets or sets its backing field with no
/// checks.
/// </summary>
public class ShopItemProp
{
	private int id; 
	private string itemName;
	private float itemPrice ;
	private int priceType ;
	private string itemId;
	private PurchaseItemType itemType;
	private int itemCount;
	public int Id{set{id=value;}get{return id;}}
	public string ItemName{set{itemName=value;}get{return itemName;}}
	public float ItemPrice{set{itemPrice=value;}get{return itemPrice;}}
	public int PriceType{set{priceType=value;}get{return priceType;}}
	public string ItemId{set{itemId=value;}get{return itemId;}}
	public PurchaseItemType ItemType{set{itemType=value;}get{return itemType;}}
	public int ItemCount{set{itemCount=value;}get{return itemCount;}}
}
