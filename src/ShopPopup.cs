/*
 * Builds and refreshes the rows of a shop scroll list from a DataManager item list, and opens an
 * info popup when a row is tapped. Init(mode) fills the currency labels, picks the cash shop list
 * for mode 0 or the regular list for mode 1, and calls CreateItemList. That method instantiates
 * one row per shown item and records each row's price label in m_priceList. UpdateItemList later
 * rewrites those labels in the same order. Each row's object name holds its index in shopItemList,
 * so the tap handler can find the item.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopPopup : MonoBehaviour
{
	private SpriteText ssen;
	private SpriteText gold;

	public UIScrollList		itemScrollList;
	public SpriteText		itemDescription;
	public SpriteText		itemPrice;
	public GameObject		priceIcon;

	/// <summary>
	/// Refers to the DataManager list chosen in Init; for any other mode it stays empty and no rows
	/// are built.
	/// </summary>
	private List<ShopItem> shopItemList = new List<ShopItem>();
	/// <summary>
	/// Price labels of the shown rows in row order. UpdateItemList indexes it with its own row
	/// counter, so both loops must skip exactly the same items.
	/// </summary>
	private List<SpriteText> m_priceList = new List<SpriteText>();
	
	/// <summary>
	/// Mode that the parameterless Init passes to Init(int).
	/// </summary>
	public int				m_shopViewMode;
	private bool			isInitFinished; 

	private GameObject itemIconObj;

	private int selectedSlotNum;
	public int SelectedSlotNum
	{
		get
		{
			return selectedSlotNum;
		}
	}

	private GameObject m_infoPopupObject;

	void OnDestroy()
	{
		if (itemIconObj != null)
		{
			Destroy(itemIconObj);
		}
		itemIconObj = null;

		ssen = null;
		gold = null;
	}

	void Awake()
	{
	}

	void Start ()
	{
	}

	public void Init(int mode)
	{
		// Both labels are found by path under the "Inventory" object, so Init needs that hierarchy
		// to be present.
		ssen = GameObject.Find("Inventory").transform.FindChild("Carry Money").FindChild("SSEN").GetComponent<SpriteText>();
		gold = GameObject.Find("Inventory").transform.FindChild("Carry Money").FindChild("GOLD").GetComponent<SpriteText>();

		// The "#,0" format groups thousands and drops decimals: 1234567 shows as "1,234,567".
		ssen.Text = string.Format("{0:#,0}", GameManager.instance.TotalSSEN);
		gold.Text = string.Format("{0:#,0}", GameManager.instance.TotalGold);

		selectedSlotNum = 0;
		
		switch (mode)
		{
			case 0:
				shopItemList = DataManager.Instance.CashShopItemList;
				break;
			case 1:
				shopItemList = DataManager.Instance.ShopItemList;
				break;
		}
		CreateItemList();
	}

	// 상점 팝업 에서 두번째 서브 페이지 진입시 I2 설정정보와 충돌로 밴쉬 현상 있음
	// 이를 방지하기위해 Init()를 한번만 호출.
	public void Init()
	{
		if(isInitFinished == false)
		{
			Init(m_shopViewMode);
			
			isInitFinished = true; 
		}
		
	}

	/// <summary>
	/// Rewrites the price labels without rebuilding the rows. It repeats CreateItemList's filter
	/// (nonzero item number, known item data, Show set), so count walks m_priceList in the same
	/// order in which the rows were created.
	/// </summary>
	public void UpdateItemList()
	{
		Debug.Log("UpdateItemList...");
	
		ItemData itemData;

		int count = 0;
		for (int i = 0; i < shopItemList.Count; i++)
		{
			itemData = DataManager.Instance.GetItemData(shopItemList[i].ItemNum);

			if (shopItemList[i].ItemNum != 0 && itemData != null)
			{
				if (! shopItemList[i].Show)
					continue;

				SpriteText priceText = m_priceList[count];
				float price = shopItemList[i].Price;

				// +1~30 강화 루비 상품 임시 가격 처리
				if(shopItemList[i].ItemNum == 30 && shopItemList[i].Kind == 0)
				{		
					// Example: item 30 priced at 1000 gold with UpgradeLimit 15 shows "16,000".
					// Limits other than 10, 15, 20, 25 or 30 add nothing.
					switch(GameManager.instance.UpgradeLimit)
					{
						case 10 : price += 5000f; break;
						case 15 : price += 15000f; break;
						case 20 : price += 25000f; break;
						case 25 : price += 45000f; break;
						case 30 : price += 45000f; break;					
					}
				}
				
				if (shopItemList[i].Kind == 0)
				{
					priceText.Text = string.Format("{0:#,0}", price);
				}
				else
				{
					// App Store prices keep their decimals, so 0.99 stays "0.99", while the "#,0"
					// format used for other stores rounds to whole units.
					if(GameManager.instance.isAppStore() == true)
					{
						priceText.Text = Convert.ToString(price);
					}
					else
					{
						priceText.Text = string.Format("{0:#,0}", price);
					}
				}
				
				count++;
			}
		}
	}

	/// <summary>
	/// Creates one scroll row per shown item: it instantiates the row and item icon prefabs,
	/// attaches the price icon, fills quantity, name, description and price, and hooks up the tap
	/// handler. count is the row index and i the list index; the two differ once any item is
	/// skipped.
	/// </summary>
	private void CreateItemList()
	{
		// This local hides the field of the same name; each icon made here is parented under its
		// row and added to the row's container.
		GameObject itemIconObj;
		GameObject listItemObj;
		ItemData itemData;

		int count = 0;

		for (int i = 0; i < shopItemList.Count; i++)
		{
			itemData = DataManager.Instance.GetItemData(shopItemList[i].ItemNum);

			if (shopItemList[i].ItemNum != 0 && itemData != null)
			{
				if (! shopItemList[i].Show)
					continue;

				listItemObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/ShopItem")) as GameObject;

				itemIconObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/common/Item Icons/" + shopItemList[i].ItemNum)) as GameObject;
				itemIconObj.transform.parent = listItemObj.transform.FindChild("Item").FindChild("Item Icon Frame");
				itemIconObj.transform.localPosition = new Vector3(0, 0, -1.0f);
				listItemObj.transform.GetComponent<UIListItemContainer>().AddChild(itemIconObj);

				// The priceIcon field is overwritten for each row and ends up holding the last
				// row's icon.
				priceIcon = GetPriceIcon(shopItemList[i]);
				if(priceIcon != null)
				{
					priceIcon.transform.parent = listItemObj.transform.FindChild("Item").FindChild("Price").FindChild("Price Icon");
					priceIcon.transform.localPosition = new Vector3(0, 0, 0);
					listItemObj.transform.GetComponent<UIListItemContainer>().AddChild(priceIcon);
				}

				itemScrollList.AddItem(listItemObj);
				
				SpriteText qty = itemScrollList.GetItem(count).transform.FindChild("Item").FindChild("Item Icon Frame").FindChild("Text").GetComponent<SpriteText>();
				SpriteText name = itemScrollList.GetItem(count).transform.FindChild("Item").FindChild("Item Subject").GetComponent<SpriteText>();
				SpriteText description = itemScrollList.GetItem(count).transform.FindChild("Item").FindChild("Item Dsceiption").GetComponent<SpriteText>();
				SpriteText price = itemScrollList.GetItem(count).transform.FindChild("Item").FindChild("Price").GetComponent<SpriteText>();
				
				m_priceList.Add(price);
				
				// Upgrade rank takes precedence over quantity. Rank 5 shows "+5"; without a rank,
				// a quantity of 3 shows "3" and a quantity of 1 or less shows nothing.
				if (shopItemList[i].UpgradeRank > 0)
				{
					qty.Text = "+" + Convert.ToString(shopItemList[i].UpgradeRank);
				}
				else
				{
					if(shopItemList[i].Qty > 1)
						qty.Text = Convert.ToString(shopItemList[i].Qty);
					else
						qty.Text = string.Empty;	
				}
				
				name.Text = itemData.Name;
				description.Text = ConvertItemDescription(itemData.Description, shopItemList[i]);
				SetEnglishSpacing(description);

				// +1~30 강화 루비 상품 임시 가격 처리
				float tempPrice = shopItemList[i].Price;
				if(shopItemList[i].ItemNum == 30 && shopItemList[i].Kind == 0)
				{		
					switch(GameManager.instance.UpgradeLimit)
					{
						case 10 : tempPrice += 5000f; break;
						case 15 : tempPrice += 15000f; break;
						case 20 : tempPrice += 25000f; break;
						case 25 : tempPrice += 45000f; break;
						case 30 : tempPrice += 45000f; break;					
					}
				}
				
				if (shopItemList[i].Kind == 0)
				{
					price.Text = string.Format("{0:#,0}", tempPrice);
				}
				else
				{
					if(GameManager.instance.isAppStore() == true)
					{
						price.Text = Convert.ToString(tempPrice);
					}
					else
					{
						price.Text = string.Format("{0:#,0}", tempPrice);
					}
				}
				
				itemScrollList.GetItem(count).transform.FindChild("Item").GetComponent<UIButton>().AddInputDelegate(ListItemInputDelegate);
				// The row's name stores the list index i, which ListItemInputDelegate parses back
				// to find the item.
				itemScrollList.GetItem(count).gameObject.name = Convert.ToString(i);

				count++;
			}
		}
	}

	/// <summary>
	/// Instantiates the currency icon for an item's Kind, with kind 1 choosing dollar, yuan or won
	/// by store. Any other kind returns null, and the row then gets no price icon.
	/// </summary>
	private GameObject GetPriceIcon(ShopItem item)
	{
		GameObject priceIconObj = null;

		if (item.Kind == 2)
		{
			priceIconObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Icon SSEN")) as GameObject;
		}
		else if (item.Kind == 0)
		{
			priceIconObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Icon Gold")) as GameObject;
		}
		else if (item.Kind == 1)
		{
			if(GameManager.instance.isAppStore() == true)
				priceIconObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Icon Dollar")) as GameObject;
			else if(GameManager.instance.isChinese() == true)
				priceIconObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Icon Yuan")) as GameObject;
			else
				priceIconObj = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Icon Won")) as GameObject;
		}

		return priceIconObj;
	}
	
	/// <summary>
	/// True only for the six unit items listed.
	/// </summary>
	private bool IsUnitItem(int itemNo)
	{
		switch(itemNo)
		{
			case ItemNumber.SwordMaster:
			case ItemNumber.LanceMaster:
			case ItemNumber.WildShooter:
			case ItemNumber.Sniper:
			case ItemNumber.Sorcerer:
			case ItemNumber.Sage:
				return true;
			default :
				return false;
		}
	}
	
	/// <summary>
	/// Maps those unit items to unit types; any other item gives 0.
	/// </summary>
	private int GetUnitNumber(int itemNo)
	{
		int unitNo = 0;
		
		switch(itemNo)
		{
			case ItemNumber.SwordMaster: 	unitNo = UnitType_.SwordMaster; break;
			case ItemNumber.LanceMaster: 	unitNo = UnitType_.LanceMaster; break;
			case ItemNumber.WildShooter:	unitNo = UnitType_.WildShooter; break;
			case ItemNumber.Sniper: 	unitNo = UnitType_.Sniper; break;
			case ItemNumber.Sorcerer: 	unitNo = UnitType_.Sorcerer; break;
			case ItemNumber.Sage:	unitNo = UnitType_.Sage; break;
		}
		
		return unitNo;
	}

	/// <summary>
	/// Tightens line spacing to 0.5, but only for English text longer than 70 characters.
	/// </summary>
	private void SetEnglishSpacing(SpriteText text)
	{
		if(GameManager.instance.isEnglish() == true && text.Text.Length > 70)
		{
			text.lineSpacing = 0.5f;
		}
	}

	/// <summary>
	/// Receives taps on a row's Item button. The button's parent is the row whose name
	/// CreateItemList set to the list index, so a row named "4" opens shopItemList[4]. Multi-touch
	/// taps are ignored.
	/// </summary>
	private void ListItemInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1)
				return;

			int index = Convert.ToInt32(ptr.targetObj.gameObject.transform.parent.name);

			ShowItemInfoPopup(shopItemList[index]);
		}
	}

	/// <summary>
	/// Opens at most one info popup. While the previous popup still exists the call does nothing;
	/// Unity's null comparison becomes true again once that popup is destroyed.
	/// </summary>
	public void ShowItemInfoPopup(ShopItem item)
	{
		if (m_infoPopupObject == null)
		{
			m_infoPopupObject = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Item Info Popup")) as GameObject;
			m_infoPopupObject.GetComponent<ItemInfoPopup>().UpdateItemInfo(item);
		}
	}

	/// <summary>
	/// Unlike the ShopItem overload, this always instantiates a new popup and replaces the stored
	/// reference.
	/// </summary>
	public void ShowItemInfoPopup(InventoryItem item)
	{
		m_infoPopupObject = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/Shop/Item Info Popup")) as GameObject;
		m_infoPopupObject.GetComponent<ItemInfoPopup>().UpdateItemInfo(item);
	}

	/// <summary>
	/// Sells the item in the Inventory's selected slot. GameManager removes it and returns an
	/// amount, which is passed to UpdateInventory. The local selectedSlotNum hides this popup's own
	/// field.
	/// </summary>
	private void SellBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1)
				return;
				
			int selectedSlotNum = GameObject.Find("Inventory").GetComponent<Inventory>().SelectedSlotNum;

			int ssenAmount = GameManager.instance.RemoveInventoryItem(selectedSlotNum);

			GameObject.Find("Inventory").GetComponent<Inventory>().UpdateInventory(ssenAmount);
		}
	}

	private object[] DescriptionArgs(params object[] args)
	{
		return args;
	}
	
	/// <summary>
	/// Fills the description's placeholders from the option values of the item's upgrade level;
	/// items with no upgrade rank get the description back unchanged. With two values and a first
	/// option type of EnchantTargetSkill, only the second value is used, as {0}; otherwise the two
	/// values fill {0} and {1}. Example: "Attack +{0}%" with the single value 12 gives "Attack
	/// +12%".
	/// </summary>
	public string ConvertItemDescription(string description, ShopItem item)
	{
		string content;
		object[] description_args = new object[0];
		int[] optionTypes = null;
		float[] optionValues = null;

		optionTypes = DataManager.Instance.GetItemData(item.ItemNum).OptionTypes;		

		if (item.UpgradeRank > 0)
		{
			optionValues = DataManager.Instance.GetItemData(item.ItemNum).GetLevelData(item.UpgradeRank).OptionValues;	
		}			
		
		if (optionValues != null)
		{
			if (optionValues.Length == 1)
			{
				description_args = DescriptionArgs(optionValues[0]);
			}
			else if (optionValues.Length == 2)
			{
				if (optionTypes[0] == ItemOptionType_.EnchantTargetSkill)
				{
					description_args = DescriptionArgs(optionValues[1]);	
				}
				else
				{
					description_args = DescriptionArgs(optionValues[0], optionValues[1]);	
				}
			}
	
			// A value array of another length leaves args empty; the description must then have no
			// placeholders.
			content = string.Format(description, description_args);
		}
		else
		{
			content = description;
		}
		
		return content;
	}
}
