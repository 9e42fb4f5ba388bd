/*
 * Grants purchased goods and reports to a caller's callback. Purchase stores the callback and
 * passes the product to the platform BillingManager. The store plugin later calls OnPurchase with
 * the product id. OnPurchase grants by shop item if the id matches one, or else treats the id as
 * an item number. It then saves game data and refreshes the money display.
 */
using UnityEngine;

/// <summary>
/// 아이템 구매
/// </summary>
public class ItemPurchaseManager
{
    public delegate void ItemDeliveryDelegate(bool isResult);

	/// <summary>
	/// Holds a single callback; Set, Purchase and RequestItemDelivery each replace it rather than
	/// adding to it.
	/// </summary>
	protected ItemDeliveryDelegate m_ItemDeliveryDelegate = null;

	private ItemPurchaseManager()
	{
	}
	
	private static ItemPurchaseManager s_instance = null;
	private static readonly object s_padlock = new object();
	public void SetItemDeliveryDelegate(ItemDeliveryDelegate del)
	{
		m_ItemDeliveryDelegate = del;
	}
	public void RemoveItemDeliveryelegate(ItemDeliveryDelegate del)
	{
		m_ItemDeliveryDelegate -= del;
	}
	
	~ItemPurchaseManager()
	{
	}
	
	public static ItemPurchaseManager Instance
	{
		get
		{
			// The lock keeps two threads from both creating an instance on first access.
			lock (s_padlock)
			{
				if (s_instance == null)
				{
					s_instance = new ItemPurchaseManager();
				}
				return s_instance;
			}
		}
	}
	
	public void Purchase(string productID, ItemDeliveryDelegate del)
	{	
		// With no network the purchase is dropped without notice: the callback is neither stored
		// nor invoked.
		if(!GameManager.instance.IsNetworkConnected()) 
		{
			return;
		}
	
		m_ItemDeliveryDelegate = del;
		
		Debug.Log("purchase productID : " + productID + " @iab");
		
		BillingManager.Instance.Purchase(productID);
	}
	
	public void RequestItemDeliveryShop()
	{
	}
	
	public void RequestItemDelivery(ItemDeliveryDelegate del)
	{
		m_ItemDeliveryDelegate = del;
	}

	public void RequestItemDelivery()
    {
		RequestItemDelivery(null);
	}

	public void OnPurchase(string productId)
	{
		/*
		 * 1. 결재 완료
		 * - 상품의 종류에 따라 지급 방법 달라진다
		 * 1) 재화
		 * - 인벤 아이템 번호와 구매 아이템 번호는 다르다
		 * 		- 클라이언트에서 상품 번호 가지고 있음
		 * 2) 일반 아이템
		 * - 물욕, 치장 아이템, 스킬 슬롯 등
		 * - 인벤에 넣어준다.
		 * 	- 인벤 아이템 번호 반드시 클라이언트가 가지고 있어야함
		 * 		없다면 추가해서 오픈해야한다.
		 */
		
        ShopItem shopItem = DataManager.Instance.GetShopItemByProductID(productId);
		if(shopItem != null)
		{
			// Kind 1 credits SSEN: the amount is OptionValues[0] at level 1 of the linked item,
			// added to TotalSSEN and BuySSENQty, and skipped when isChinese is true.
			if(shopItem.Kind == 1)
			{
				if(!GameManager.instance.isChinese())
				{
	                int ssenQty = (int)DataManager.Instance.GetItemData(shopItem.ItemNum).GetLevelData(1).OptionValues[0];
	                Debug.Log("SSEN Qty : " + ssenQty);                
	                GameManager.instance.TotalSSEN += ssenQty;
					GameManager.instance.BuySSENQty += ssenQty;
				}
			}
			else
			{
		     InventoryItem invenItem = CreateInvenItem(shopItem);            
		        if(invenItem != null)
		        {
		            int slotNum = GameManager.instance.AddInventoryItem(invenItem);
		            Debug.Log("Inven slotNum : " + slotNum);
		        }
			}
		} 
		else 
		{
			// An id with no matching shop item must be numeric; Convert.ToInt32 throws
			// FormatException otherwise, and "1005" gives item 1005.
			int itemNo = System.Convert.ToInt32(productId);
			int qty = 1;
			ItemData data = DataManager.Instance.GetItemData(itemNo);
			if(data != null)
			{
				// UseType 1 items go into inventory with qty 1; other items add OptionValues[0] to
				// SSEN for type 6 or gold for type 8, and otherwise grant nothing.
				if(data.UseType == 1)
				{
					InventoryItem invenItem = CreateInvenItem(itemNo, qty);            
			         if(invenItem != null)
			         {
			             int slotNum = GameManager.instance.AddInventoryItem(invenItem);
			             Debug.Log("Inven slotNum : " + slotNum);
			         }					
				}
				else
				{
					if(data.ItemType == 6) 
					{
						int value = (int)data.GetLevelData(1).OptionValues[0];
						GameManager.instance.TotalSSEN += value;

						Debug.Log("ItemNo : " + itemNo + " SSEN : " + value);
					}
					else if(data.ItemType == 8)
					{
						int value = (int)data.GetLevelData(1).OptionValues[0];
						GameManager.instance.TotalGold += value;
							
						Debug.Log("ItemNo : " + itemNo + " GOLD : " + value);
					}
				}
			}

			// The callback fires only on this item-number path, not for shop-item purchases.
			if(m_ItemDeliveryDelegate != null)
			{
				m_ItemDeliveryDelegate(true);
			}
		}
		
        // Saves on every call, even when nothing was granted.
        DataManager.Instance.SaveGameData();

		GameObject obj = GameObject.Find("Carry Money");
		if(obj != null) obj.GetComponent<CarryMoney>().UpdateMoney();
	}

	public InventoryItem CreateInvenItem(ShopItem item)
	{
		InventoryItem result = new InventoryItem();
		result.ItemNum = item.ItemNum;
		result.ItemType = DataManager.Instance.GetItemData(item.ItemNum).ItemType;
		result.Qty = item.Qty;
		result.UpgradeRank = item.UpgradeRank;

		return result;
	}

	public InventoryItem CreateInvenItem(int itemNo, int qty)
	{
		ItemData itemData = DataManager.Instance.GetItemData(itemNo);
		if(itemData != null)
		{
			int itemType = itemData.ItemType;
			InventoryItem invenItem = new InventoryItem();
            invenItem.ItemNum = itemNo;
			invenItem.ItemType = itemType;
			// Types 1, 2 and 3 always become one unit at rank 1 whatever qty is passed; other
			// types keep qty at rank 0.
			if(itemType == 3 || itemType == 2 || itemType == 1)
			{
				invenItem.UpgradeRank = 1;
				invenItem.Qty = 1;
			}
			else
			{
				invenItem.Qty = qty;
				invenItem.UpgradeRank = 0;
			}

			return invenItem;
		}

		// Unknown item numbers yield null, which callers skip.
		return null;
	}
}
