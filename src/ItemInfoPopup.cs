/*
 * Shows one shop item or one inventory item in a popup and handles buying, dropping and closing
 * it. A caller fills it through one of the two UpdateItemInfo overloads, which also chooses
 * between the buy button and the drop button. A buy tap first checks bag space, then sends
 * real-money items (Kind 1) to the store or to PurchaseItem. It sends gold and SSEN items through
 * CheckAmount and on to BuyInventorySaveItem or BuyInstantItem. Currency, inventory and unlocks
 * all live in GameManager.instance. The buy and close taps end in DestoryUI, whose dismiss
 * transition makes PanelTransEnd destroy the popup object.
 */
using UnityEngine;

public class ItemInfoPopup : MonoBehaviour
{
	// UI objects
	public SpriteText       itemName;
	public SpriteText       itemDescription;
	public SpriteText       itemPrice;
	/// <summary>
	/// Badge text: "+rank" when the item has an upgrade rank, otherwise the quantity when it is
	/// above one, otherwise empty.
	/// </summary>
	public SpriteText       itemText;
	
	/// <summary>
	/// Only one of buyBtn and dropBtn is visible at a time: shop mode shows buy, inventory mode
	/// shows drop.
	/// </summary>
	public UIButton         buyBtn, dropBtn, closeBtn;
	/// <summary>
	/// Holds the icon instance made by the last UpdateItemInfo call; each call destroys it before
	/// loading a new one, so icons do not pile up under the frame.
	/// </summary>
	public GameObject       itemIconObj;
	
	/// <summary>
	/// Set only by UpdateItemInfo(ShopItem); every buy path and ItemDeliveryDelegate read it, so a
	/// buy tap needs shop mode to have been set up first.
	/// </summary>
	private ShopItem        currentShopItem;
	/// <summary>
	/// Set only by UpdateItemInfo(InventoryItem) and reused by DropDelegate to refresh the popup
	/// after a drop.
	/// </summary>
	private InventoryItem   currentInvenItem;
	
	/// <summary>
	/// Labels the two action buttons from the UI text table and hooks all three tap handlers.
	/// </summary>
	void Awake()
	{
        // Set UIButton's Text
        buyBtn.Text = DataManager.Instance.GetUITextData(23).Text;
        dropBtn.Text = DataManager.Instance.GetUITextData(22).Text;

		buyBtn.AddInputDelegate(BuyBtnInputDelegate);
		dropBtn.AddInputDelegate(DropBtnInputDelegate);
		closeBtn.AddInputDelegate(CloseBtnInputDelegate);
		
		// This registration is the only route to PanelTransEnd, which destroys the popup once the
		// dismiss animation ends.
		GetComponent<UIPanel>().GetTransition("Dismiss Forward").AddTransitionEndDelegate(PanelTransEnd);
	}
	
	void Start()
	{
		GetComponent<UIPanel>().BringIn();
	}
	
	/// <summary>
	/// Builds an inventory record from a shop entry: the number, quantity and rank are copied, and
	/// the type is looked up in the item data table. No slot is set here;
	/// GameManager.AddInventoryItem returns the slot later.
	/// </summary>
	private InventoryItem CreateInvenItem(ShopItem item)
	{
		InventoryItem invenItem = new InventoryItem()
		{
			ItemNum = item.ItemNum,
			ItemType = DataManager.Instance.GetItemData(item.ItemNum).ItemType,
			Qty = item.Qty,
			UpgradeRank = item.UpgradeRank
		};
		
		return invenItem;
	}
	
	/// <summary>
	/// buyKind follows ShopItem.Kind: 0 checks TotalGold, 2 checks TotalSSEN, 1 always passes, and
	/// any other value fails. Item 30 bought with gold costs more as UpgradeLimit rises. For
	/// example, a base price of 10000 at limit 15 needs 25000 gold. Limits outside the listed
	/// values add nothing.
	/// </summary>
	private bool CheckAmount(int buyKind)
	{
		bool bResult = false;
        
        float totalPrice = currentShopItem.Price;
        // The same surcharge table is repeated in BuyBtnInputDelegate and UpdateItemInfo. Keep all
        // three identical, or the shown price, the affordability check and the amount charged will
        // differ.
        if (currentShopItem.ItemNum == 30 && currentShopItem.Kind == 0)
        {
            switch (GameManager.instance.UpgradeLimit)
            {
                case 10:
                    totalPrice += 5000.0f;
                    break;
                case 15:
                    totalPrice += 15000.0f;
                    break;
                case 20:
                    totalPrice += 25000.0f;
                    break;
                case 25:
			        totalPrice += 45000.0f;
                    break;
                case 30:
			        totalPrice += 45000.0f;
                    break;
            }
        }
		
		if(buyKind == 0)  // buy by gold
		{
			if(GameManager.instance.TotalGold >= totalPrice)
				bResult = true;
		}
		else if(buyKind == 2)
		{
			if(GameManager.instance.TotalSSEN >= totalPrice)
				bResult = true;
		}
		else if(buyKind == 1)
			bResult = true;   // free
		
		return bResult;
	}
	
	/// <summary>
	/// Handles items kept in the inventory (UseType 1). Items 29 and 43 may be owned only once. If
	/// one is already in the bag, a notice appears and false is returned before anything is
	/// charged. In isChinese mode both return true at once, with no check, no charge and no add.
	/// PurchaseItem then goes on to the store, and ItemDeliveryDelegate adds the item after
	/// delivery.
	/// </summary>
	private bool BuyInventorySaveItem(InventoryItem invenItem, int price)
	{
		//인벤토리의 저장 아이템만 들어온다.
		int newItemSlotNum = 0;
        NoticePopup popup = null;

        switch (invenItem.ItemNum)
        {
            case 29:
                if (GameManager.instance.isChinese())
                    return true;
                
                int slotNum = 0;
                InventoryItem searchItem = GameManager.instance.SearchInventoryItem(invenItem.ItemNum, out slotNum);
                if( searchItem != null )    
                {
                    popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(13).Text);
                    return false;
                }
                break;
            case 43:
                if (GameManager.instance.isChinese())
                    return true;
                
                int toolSlotNum = 0;
                InventoryItem toolItem = GameManager.instance.SearchInventoryItem(invenItem.ItemNum, out toolSlotNum);
                if( toolItem != null )    
                {
                    popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(21).Text);
                    return false;
                }
                break;
        }
		
        // Kind 1 matches neither branch, so real-money items deduct no in-game currency.
        if(currentShopItem.Kind == 0)     // 골드
            GameManager.instance.TotalGold = GameManager.instance.TotalGold - price;
        else if(currentShopItem.Kind == 2)    // SSEN
            GameManager.instance.TotalSSEN = GameManager.instance.TotalSSEN - price;
        
        // The buy counter is raised for every kind, including real-money items, which are not
        // added here.
        GameManager.instance.ItemBuyCount ++;
        if(currentShopItem.Kind != 1)     // 유료아이템은 결제 후 ItemDeliveryDelegate 에서 넣는다.
            SuccessInvetoryItem(invenItem);
        
		return true;
	}
    
    /// <summary>
    /// Adds the item to the GameManager inventory, redraws the bag at the slot it returns and shows
    /// the success notice. It needs a scene object named "Inventory". A null item does nothing.
    /// </summary>
    private void SuccessInvetoryItem( InventoryItem invenItem )
    {
        if (invenItem == null)
            return;

        int newItemSlotNum = GameManager.instance.AddInventoryItem(invenItem);
        GameObject.Find("Inventory").GetComponent<Inventory>().UpdateInventory(newItemSlotNum);
        GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(5).Text); 
    }
	
	/// <summary>
	/// Applies items whose effect is immediate and which are never stored. Currency is deducted
	/// only when bPurchased ends up true. Every early return, for a capped limit or an owned unit,
	/// skips both the charge and the shop list refresh. The price passed in already includes any
	/// item 30 surcharge.
	/// </summary>
	private void BuyInstantItem(InventoryItem invenItem, int price)
	{
		bool bPurchased = false;
		int newItemSlotNum = 0;
        NoticePopup popup = null;
		
		switch(invenItem.ItemNum)
		{
		// Gold pack items add the first option value of their level 1 data to TotalGold. The
		// purchase price is then deducted below, in the currency given by Kind.
		case 44: 
		case 45: 
		case 46: 
		case 47: 
		case 48: 
        case 49:
			bPurchased = true;
			GameManager.instance.TotalGold = GameManager.instance.TotalGold 
				+ (int)DataManager.Instance.GetItemData(invenItem.ItemNum).GetLevelData(1).OptionValues[0];
            
            popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(6).Text);
			break;
		// Raises UpgradeLimit by 5 and caps it at 30. For example, 20 becomes 25 and 27 becomes
		// 30. At 30 the "already maxed" notice is shown and nothing is charged.
		case 30:
			if(GameManager.instance.UpgradeLimit < 30)
			{
				bPurchased = true;
				int afterLimit = GameManager.instance.UpgradeLimit + 5;
				if(afterLimit >= 30)
					GameManager.instance.UpgradeLimit = 30;
				else
					GameManager.instance.UpgradeLimit = afterLimit;
            
	            popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(11).Text);
			}
			else
            {
                popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(16).Text);
				return;
            }
			break;
		// Jumps UpgradeLimit straight to 30, with the same refusal once it is already 30.
		case 31:
			if(GameManager.instance.UpgradeLimit < 30)
			{
				bPurchased = true;
				GameManager.instance.UpgradeLimit = 30;    // 오류 방지
				
	            popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(11).Text);
			}
			else
            {
                popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(16).Text);
				return;
            }
			break;  
		// Only gold and SSEN items reach this method, so IsChineseCashItem is false and the
		// helpers always check ownership. A false return means the unit is already owned or the
		// tutorial is unfinished, so nothing is charged.
		case 32:
			//이미 소지한 유닛인 경우 얼리리턴
            if(!UnlockHero(17, 9, 14, popup, out bPurchased))
                return;               
			break;
		case 33:
			//이미 소지한 유닛인 경우 얼리리턴
			
            if(!UnlockHero(20, 10, 15, popup, out bPurchased))
                return;
				
			break;
        case 65:
            if(!UnlockUnit(5, 4, popup, out bPurchased))
                return;
                
			break;
        case 66:
            if(!UnlockUnit(3, 2, popup, out bPurchased))
                return;
                 
			break;
        case 67:
            if(!UnlockUnit(10, 9, popup, out bPurchased))
                return;
                
			break;
        case 68:
            if(!UnlockUnit(8, 7, popup, out bPurchased))
                return;
                
			break;
        case 69:
            if(!UnlockUnit(15, 14, popup, out bPurchased))
                return;
                
			break;
        case 70:
            if(!UnlockUnit(13, 12, popup, out bPurchased)) 
                return;
                
			break;
        case 71:     
            if(!UnlockHero(18, 115, 116, popup, out bPurchased))
                return;
	
            break;
		}                    
        
		// After a purchase the bag is redrawn with slot 0 and the shop list is rebuilt. This needs
		// scene objects named "Inventory" and "ShopPopup".
		if(bPurchased)
		{
		    if(currentShopItem.Kind == 0)     // 골드
		        GameManager.instance.TotalGold = GameManager.instance.TotalGold - price;
		    else if(currentShopItem.Kind == 2)    // SSEN
		        GameManager.instance.TotalSSEN = GameManager.instance.TotalSSEN - price;

		    GameManager.instance.ItemBuyCount ++;
			GameObject.Find("Inventory").GetComponent<Inventory>().UpdateInventory(newItemSlotNum);
				
			// 상점리스트에서 UI갱신.
			GameObject.Find("ShopPopup").GetComponent<ShopPopup>().UpdateItemList();
		}
	}

    /// <summary>
    /// True only when isChinese holds and the current shop item is a real-money item.
    /// </summary>
    private bool IsChineseCashItem()
    {
        if(GameManager.instance.isChinese())
        {
            return currentShopItem.Kind == 1;
        }
        return false;
    }

    /// <summary>
    /// Returns false to stop the caller, either after an "already owned" notice (alreadyExist text)
    /// or after the tutorial notice. On success it unlocks the hero at once, shows the success text
    /// and sets enableBuy. For Chinese cash items it does nothing and returns true, leaving
    /// enableBuy false.
    /// </summary>
    private bool UnlockHero(int unityType, int success, int alreadyExist, NoticePopup popup, out bool enableBuy)
    {
        enableBuy = false;
        if(!IsChineseCashItem())
        {
            if(GameManager.instance.SearchUnlockHero(unityType) == false)
            {
                if(CheckTutorialCleared() == false)
                    return false;

                enableBuy = true;
                popup = UnlockHero(unityType, success);
            }
            else
            {
                popup = PopupAleadyExist(alreadyExist);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Blocks unlock purchases until GameManager.TutorialCleared is set, showing text 85 when it is
    /// not.
    /// </summary>
    private bool CheckTutorialCleared()
    {
        if(GameManager.instance.TutorialCleared == false)
        {       
            NoticePopup popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(85).Text);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows a notice with the given text id and returns it.
    /// </summary>
    private  NoticePopup PopupAleadyExist(int textType)
    {
        return GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(textType).Text);
    }

    /// <summary>
    /// Marks the hero unlocked in GameManager before showing the success text.
    /// </summary>
    private NoticePopup UnlockHero(int unitNo, int textType)
    {
        GameManager.instance.SetUnlockHero(unitNo);
        NoticePopup popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(textType).Text);
        return popup;
    }

    /// <summary>
    /// Buying firstUnit also grants secondUnit. For item 65 (5, 4), unit 4 is unlocked first if
    /// missing, then unit 5. Both cases share text 70.
    /// </summary>
    private NoticePopup UnlockUnit(int firstUnit, int secondUnit)
    {            
        if(GameManager.instance.SearchUnlockUnit(secondUnit) == false)
        {
            GameManager.instance.SetUnlockUnit(secondUnit);
        }
        GameManager.instance.SetUnlockUnit(firstUnit);
        NoticePopup popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(70).Text);
        return popup;
    }

    /// <summary>
    /// Ownership is checked on firstUnit only, so having secondUnit does not block the purchase. An
    /// already owned unit shows text 69.
    /// </summary>
    private bool UnlockUnit(int firstUnit, int secondUnit, NoticePopup popup, out bool enableBuy)
    {
        enableBuy = false;
        if(!IsChineseCashItem())
        {            
            if(GameManager.instance.SearchUnlockUnit(firstUnit) == false)
            {
                if(CheckTutorialCleared() == false)
                    return false;

                enableBuy = true;
                popup = UnlockUnit(firstUnit, secondUnit);
            }
            else
            {
                popup = PopupAleadyExist(69);
                return false;
            }
        }
        return true;
    }

	/// <summary>
	/// Acts only on a single-finger tap. Bag space is checked before anything else.
	/// </summary>
	private void BuyBtnInputDelegate(ref POINTER_INFO ptr)
	{
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
            if( Input.touchCount > 1 )          ///< 터치가 여러 개 들어오면 UI Event가 무시되도록 한다.
                return;
            
            NoticePopup popup = null;

           	InventoryItem invenItem = CreateInvenItem(currentShopItem);
            int slotNum = 0;
            InventoryItem searchItem = GameManager.instance.SearchInventoryItem(invenItem.ItemNum, out slotNum);
            bool isChineseAddItemExist = false;
            if( searchItem != null )    
            {
                // Buying is allowed with a full bag when the same item already exists with
                // ItemType 4, or is item 29 or 43 in isChinese mode.
                if( ( searchItem.ItemType == 4 ) || isChineseAddItem(searchItem)  )
                {
                    isChineseAddItemExist = true;
                }
            }
            
            if( ( GameManager.instance.ItemInventory.Count < GameObject.Find("Inventory").GetComponent<Inventory>().MaxItemCount ) || isChineseAddItemExist )
			{
			    // On the non-Chinese store route, inventory and unlock work happens later in
			    // ItemDeliveryDelegate, not in this handler.
			    if(currentShopItem.Kind == 1)   // 유료아이템
			    {
                    if(!GameManager.instance.isChinese())
                    {
				        ItemPurchaseManager.Instance.Purchase(currentShopItem.ProductID, ItemDeliveryDelegate);
			        }
                    else
                    {
                        // 중국폰은 빌링코드를 사용하지 않는다. 빌링팝업만 띄워주고 바로 구매 처리.
                        PurchaseItem(invenItem);
                    }
			    }
			    else
			    {
			        // Kind 1 was handled above, so any failure that is not gold is reported as
			        // missing SSEN.
			        if( CheckAmount(currentShopItem.Kind) == false )    // 금액 체크
			        {
			            if(currentShopItem.Kind == 0)     // 골드부족
			            {
			                popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(17).Text);
			            }
			            else    // SSEN 부족
			            {
			                popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(18).Text);
			            }
			        }
                    else
                    {
                        // 인벤토리에 유지되는 아이템. (DB 저장)
                        if(DataManager.Instance.GetItemData(currentShopItem.ItemNum).UseType == 1)
                        {
                            // The result is not checked; the popup is dismissed below whether or
                            // not the item was added.
                            BuyInventorySaveItem(invenItem, (int)currentShopItem.Price);
                        }
                        else
                        {
                            // 인벤토리에 저장되지 않는 아이템. (DB 저장 x)
                            // 골드 충전같은 특수 아이템이 여기에 해당된다.
                            int totalPrice = (int)currentShopItem.Price;
                            if (currentShopItem.ItemNum == 30 && currentShopItem.Kind == 0)
                            {
                                switch (GameManager.instance.UpgradeLimit)
                                {
                                    case 10:
                                        totalPrice += 5000;
                                        break;
                                    case 15:
                                        totalPrice += 15000;
                                        break;
                                    case 20:
                                        totalPrice += 25000;
                                        break;
                                    case 25:
                                        totalPrice += 45000;
                                        break;
                                    case 30:
                                        totalPrice += 45000;
                                        break;
                                }
                            }
                            BuyInstantItem(invenItem, totalPrice);
                        }
                    }
                }
            }
            else  //가방 꽉찬경우
            {
                // Full bag: no purchase path runs.
                popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(42).Text);
            }
            
            
            // 정보창 끄기.
            DestoryUI();
        }
    }

    /// <summary>
    /// A null item gives false. It returns true only in isChinese mode, for items 29 and 43.
    /// </summary>
    private bool isChineseAddItem( InventoryItem searchItem )
    {
        if( searchItem == null )
            return false;

        if( GameManager.instance.isChinese() ) 
        {
            int itemNum = searchItem.ItemNum;
            if( ( itemNum == 29 )     //최대 영웅 성장 해금 아이템
                || ( itemNum == 43 ) )          //미니오너 도구 아이템
            {
                return true;
            }
        }

        return false;
    }

	/// <summary>
	/// Chinese real-money route, which leaves at once for any other item. Hero and unit items are
	/// checked for ownership and the tutorial, and their store request is made inside the helper.
	/// Items with UseType 1 then go through BuyInventorySaveItem, and a true result starts
	/// PurchaseCurrentItem.
	/// </summary>
	private void PurchaseItem(InventoryItem invenItem)
	{
        if (!IsChineseCashItem())
            return;
        NoticePopup popup = null;
	
	    switch(currentShopItem.ItemNum)
	    {
	        case 32:
                if(!PurchaseHeroItem(17, 14, popup))
                    return;
		        break;
			case 33:
	            if( !PurchaseHeroItem(20, 15, popup) )
                    return;
				break;
			case 65:
	            if(!PurchaseUnitItem(5, popup))
                    return;
				break;
			case 66:
	            if(!PurchaseUnitItem(3, popup))
                    return;
				break;
			case 67:
	            if(!PurchaseUnitItem(10, popup))
                    return;
				break;
			case 68:
	            if(!PurchaseUnitItem(8, popup))
                    return;
				break;
			case 69:
	            if(!PurchaseUnitItem(15, popup))
                    return;
				break;
			case 70:
	            if(!PurchaseUnitItem(13, popup))
                    return;
				break;
	    }
        
        // Purchase 요청
        if(invenItem != null)
        {
            if(DataManager.Instance.GetItemData(currentShopItem.ItemNum).UseType == 1)
                if(BuyInventorySaveItem(invenItem, (int)currentShopItem.Price))
                    PurchaseCurrentItem();
        }
	}
    /// <summary>
    /// Unlike UnlockHero, this only starts the purchase. The hero is unlocked in
    /// ItemDeliveryDelegate once delivery succeeds.
    /// </summary>
    private bool PurchaseHeroItem(int unitNo, int alreadyText, NoticePopup popup)
    {
        if(GameManager.instance.SearchUnlockHero(unitNo) == false)
        {
            if(CheckTutorialCleared() == false)
                return false;

            PurchaseCurrentItem();
        }
        else
        {
            popup = PopupAleadyExist(alreadyText);     
            return false;
        }
        return true;
    }
    /// <summary>
    /// Same flow as PurchaseHeroItem for units, with the fixed "already owned" text 69.
    /// </summary>
    private bool PurchaseUnitItem(int unitNo, NoticePopup popup)
    {
        if(GameManager.instance.SearchUnlockUnit(unitNo) == false)
        {
            if(CheckTutorialCleared() == false)
                return false;
            
            PurchaseCurrentItem();
        }
        else
        {
            popup = PopupAleadyExist(69);
            return false;
        }
        return true;
    }
    /// <summary>
    /// When IsJAMO holds, no store call is made and delivery is reported as successful at once.
    /// Otherwise the store calls ItemDeliveryDelegate with its result.
    /// </summary>
    private void PurchaseCurrentItem()
    {
        if( GameManager.instance.IsJAMO() == true )     ///< JAMO 버전의 결제 로직은 안드로이드 로직과 동일
        {
            ItemDeliveryDelegate(true);                 ///< Result Notice 만 띄우기 위해 ItemDeliveryDelegate 호출
        }
        else
        {   
            ItemPurchaseManager.Instance.Purchase(currentShopItem.ProductID, ItemDeliveryDelegate);
        }
    }

	/// <summary>
	/// Dropping needs confirmation; DropDelegate receives the user's answer.
	/// </summary>
	private void DropBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
            if( Input.touchCount > 1 )          ///< 터치가 여러 개 들어오면 UI Event가 무시되도록 한다.
                return;
            
            GUIResourceHelper.Instance.ConfirmPopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(20).Text).SetConfirmDelegate(DropDelegate);
		}
	}

	/// <summary>
	/// Removes the slot currently selected in the bag. The slot number returned by
	/// RemoveInventoryItem decides what happens next: if it differs from the removed slot the popup
	/// closes, and otherwise the popup is refreshed from currentInvenItem.
	/// </summary>
	private void DropDelegate(bool confirm)
	{
		if(confirm)
		{
            int slotNum = GameObject.Find("Inventory").GetComponent<Inventory>().SelectedSlotNum;
    		int newItemSlotNum = GameManager.instance.RemoveInventoryItem(slotNum);
    		// 가방 아이템 상태 최신화하기.
    		GameObject.Find("Inventory").GetComponent<Inventory>().UpdateInventory(newItemSlotNum);
					
    		// 정보창 갱신하기.
            // 아이템을 버렸다는 건 인벤토리에 아이템이 없다는것 이기 때문에 정보창이 슬롯위치에 계속 유지가 되는 문제가 발생.
			// 그래서 팝업창을 끈다.
			if(slotNum != newItemSlotNum)
                DestoryUI();
            else
                UpdateItemInfo(currentInvenItem);
				
		}
	}

	/// <summary>
	/// Dismisses the popup on a single-finger tap.
	/// </summary>
	private void CloseBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
            if( Input.touchCount > 1 )          ///< 터치가 여러 개 들어오면 UI Event가 무시되도록 한다.
                return;
            
            DestoryUI();
		}
	}

	/// <summary>
	/// Switches to shop mode and stores the item for the buy handlers. It computes the shown price,
	/// including the item 30 surcharge, then fills the icon, name, description, badge and price.
	/// </summary>
	public void UpdateItemInfo(ShopItem item)
	{
        dropBtn.Hide(true);
        buyBtn.Hide(false);
        
		currentShopItem = item;
        
        // Check HERO_UPGRADE_COLLECTION item
        float totalPrice = item.Price;
        if (currentShopItem.ItemNum == 30 && currentShopItem.Kind == 0)
        {
            switch (GameManager.instance.UpgradeLimit)
            {
                case 10:
                    totalPrice += 5000;
                    break;
                case 15:
                    totalPrice += 15000;
                    break;
                case 20:
                    totalPrice += 25000;
                    break;
                case 25:
                    totalPrice += 45000;
                    break;
                case 30:
                    totalPrice += 45000;
                    break;
            }
        }
        
		// 아이템 이미지
		if(itemIconObj != null)
            GameObject.Destroy(itemIconObj);
		 
		// The icon prefab is loaded by item number. For example, item 30 loads "UI/common/Item
		// Icons/30" under the child "Item Icon Frame".
		itemIconObj = Instantiate(Resources.Load("UI/common/Item Icons/" + item.ItemNum)) as GameObject;
		itemIconObj.transform.parent = transform.FindChild("Item Icon Frame");
		itemIconObj.transform.localPosition = new Vector3(0, 0, -1);  
		
		// 이름
		itemName.Text = DataManager.Instance.GetItemData(item.ItemNum).Name;
		
		// 설명
		itemDescription.Text = ConvertItemDescription(DataManager.Instance.GetItemData(item.ItemNum).Description, CreateInvenItem(item));
		
		// +1, +2 같은 효과 보여주기용
		if (item.UpgradeRank > 0)
		{
		    // Rank wins over quantity: rank 2 with quantity 5 shows "+2", rank 0 with quantity 5
		    // shows "5", and quantity 1 shows nothing.
		    itemText.Text = "+"+System.Convert.ToString(item.UpgradeRank);
		}
		else if(item.Qty > 1)
        {
		    itemText.Text = System.Convert.ToString(item.Qty);            
        }
		else
		{
		    itemText.Text = string.Empty;
		}
		
		// 가격
		switch (item.Kind) 
		{
		case 0: // 골드
            (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).spriteId = (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).GetSpriteIdByName("icon_gold");
			// The "#,0" pattern groups thousands and drops decimals; in a culture using commas,
			// 25000 shows as "25,000".
			itemPrice.Text = string.Format("{0:#,0}", totalPrice);
			break;
		case 2: // SSEN
            (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).spriteId = (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).GetSpriteIdByName("icon_ssen");
			itemPrice.Text = string.Format("{0:#,0}", totalPrice);
			break;
		// On the App Store the raw number is shown with the dollar icon, ungrouped and keeping
		// decimals. Other real-money prices use the yuan or won icon and are grouped and rounded.
		case 1: // 금액        
            if( GameManager.instance.isAppStore() )
            {
                (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).spriteId = (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).GetSpriteIdByName("icon_dollar");
                itemPrice.Text = System.Convert.ToString(totalPrice);
            }
            else
            {
                if (GameManager.instance.isChinese())
                {
                    (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).spriteId = (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).GetSpriteIdByName("icon_yuan");
                }
                else
                {
                    (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).spriteId = (transform.FindChild("Price Icon").GetComponent<tk2dSprite>()).GetSpriteIdByName("icon_won");
                }

			    itemPrice.Text = string.Format("{0:#,0}", totalPrice);
            }
			break;
		}
	}
	
    /// <summary>
    /// True only for the six unit items listed in ItemNumber.
    /// </summary>
    bool IsUnitItem(int itemNo)
    {
        switch (itemNo)
        {
            case ItemNumber.SwordMaster:
            case ItemNumber.LanceMaster:
			case ItemNumber.WildShooter:
			case ItemNumber.Sniper:
			case ItemNumber.Sorcerer:
			case ItemNumber.Sage:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Maps a unit item number to its UnitType_ value, giving 0 for any other item.
    /// </summary>
    int GetUnitNumber(int itemNo)
    {
        int unitNo = 0;
        switch (itemNo)
        {
            case ItemNumber.SwordMaster:
                unitNo = UnitType_.SwordMaster;
                break;
            case ItemNumber.LanceMaster:
                unitNo = UnitType_.LanceMaster;
                break;
			case ItemNumber.WildShooter:
				unitNo = UnitType_.WildShooter;
                break;
			case ItemNumber.Sniper:
				unitNo = UnitType_.Sniper;
                break;
			case ItemNumber.Sorcerer:
				unitNo = UnitType_.Sorcerer;
                break;
			case ItemNumber.Sage:
				unitNo = UnitType_.Sage;
                break;
        }
        return unitNo;
    }

    /// <summary>
    /// Dismisses the popup on a single-finger tap.
    /// </summary>
    private void OkBtnInputDelegate(ref POINTER_INFO ptr)
	{
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
            if( Input.touchCount > 1 )          ///< 터치가 여러 개 들어오면 UI Event가 무시되도록 한다.
                return;
            
            DestoryUI();
		}
	}

	/// <summary>
	/// Collects its arguments into an object array, boxing the floats, for use as string.Format's
	/// argument list.
	/// </summary>
	private object[] DescriptionArgs(params object[] args)
	{
		return args;
	}

    /// <summary>
    /// Fills the placeholders in the description with the option values for the item's upgrade
    /// rank. At rank 0 the description is returned unformatted. One value fills {0}. Two values
    /// fill {0} and {1}, unless the first option type is EnchantTargetSkill; then only the second
    /// value is passed. For example, values [10, 5] give 5 as {0}.
    /// </summary>
    public string ConvertItemDescription(string description, InventoryItem item)
    {
        string result;
        object[] descArgs = new object[0];
        int[] optionTypes = null;
        float[] optionValues = null;
		
		optionTypes = DataManager.Instance.GetItemData(item.ItemNum).OptionTypes;
		if(item.UpgradeRank > 0)
			optionValues = DataManager.Instance.GetItemData(item.ItemNum).GetLevelData(item.UpgradeRank).OptionValues;

        if (optionValues != null)
        {
			if(optionValues.Length == 1) // default option
			{
			    descArgs = DescriptionArgs(optionValues[0]);
			}
			else if(optionValues.Length == 2)
			{
				// 설명이 첫번째 옵션값만 쓰이는 엑션템은 두번째 값을 표시.
				if(optionTypes[0] == ItemOptionType_.EnchantTargetSkill) // 효과시간만 있는 경우.
				{
					descArgs = DescriptionArgs(optionValues[1]);
				}
				else
				{
					descArgs = DescriptionArgs(optionValues[0], optionValues[1]);
				}
				
			}
			
            result = string.Format(description, descArgs);
        }
        else
        {
            result = description;
        }
        return result;
    }
	
	/// <summary>
	/// Switches to inventory mode. The icon, name, description and badge are built as in shop mode.
	/// </summary>
	public void UpdateItemInfo(InventoryItem item)
	{
		//판매버튼은 가방에서만!
        dropBtn.Hide(false);
        buyBtn.Hide(true);
		
		currentInvenItem = item;
        		
		// 아이템 이미지
		if(itemIconObj != null)
            GameObject.Destroy(itemIconObj);
        
		itemIconObj = Instantiate(Resources.Load("UI/common/Item Icons/" + item.ItemNum)) as GameObject;
        itemIconObj.transform.parent = transform.FindChild("Item Icon Frame");
		itemIconObj.transform.localPosition = new Vector3(0,0,-1);

		
		// 이름
		itemName.Text = DataManager.Instance.GetItemData(item.ItemNum).Name;
		
		// 설명
		itemDescription.Text = ConvertItemDescription(DataManager.Instance.GetItemData(item.ItemNum).Description, item); 
		
		// +1, +2 같은 효과 보여주기용
		if (item.UpgradeRank > 0)
		{
		    itemText.Text = "+"+System.Convert.ToString(item.UpgradeRank);
		}
        else if(item.Qty > 1)
		{
		    itemText.Text = System.Convert.ToString(item.Qty);
		}
		else
		{
		    itemText.Text = string.Empty;
		}
		
		// 강화 비용.
        int itemUpRank = 0;
        if( item.UpgradeRank == 0 )
            itemUpRank = 1;
        else
            itemUpRank = item.UpgradeRank;
        
        //보유중 아이템은 가격 안보이게
		( (transform.FindChild("Price Icon").GetComponent<MeshRenderer>()) ).enabled = false;
        ( (itemPrice.transform).GetComponent<MeshRenderer>() ).enabled = false;
	}
    
    /// <summary>
    /// Starts the dismiss transition; PanelTransEnd destroys the object when it ends.
    /// </summary>
    private void DestoryUI()
    {
    	GetComponent<UIPanel>().Dismiss();
    }
    
    /// <summary>
    /// Destroys the whole popup object; a null transition is ignored.
    /// </summary>
    public void PanelTransEnd(EZTransition trans)
	{
		if( trans != null )
            GameObject.Destroy(gameObject);
	}
    
    
    /// <summary>
    /// Store or JAMO delivery callback; a false result does nothing. On success the bag is redrawn.
    /// For Chinese real-money items the same unlocks as BuyInstantItem are applied here, and
    /// UseType 1 items are added to the inventory. Other cases only show text 7.
    /// </summary>
    public void ItemDeliveryDelegate(bool isResult)
    {
        if(isResult)
        {
            int newItemSlotNum = 0;
            GameObject.Find("Inventory").GetComponent<Inventory>().UpdateInventory(newItemSlotNum);
            if( GameManager.instance.isChinese() )
            {
                if( currentShopItem.Kind == 1 ) //유료아이템
                {
                    NoticePopup popup = null;
                    switch(currentShopItem.ItemNum)
                    {
                        case 32:
                            popup = UnlockHero(17, 9);
                            break;
                        case 33:
                            popup = UnlockHero(20, 10);
                            break;
                        case 65:
                            popup = UnlockUnit(5, 4);
                            break;
                        case 66:
                            popup = UnlockUnit(3, 2);
                            break;
                        case 67:
                            popup = UnlockUnit(10, 9);
                            break;
                        case 68:
                            popup = UnlockUnit(8, 7);
                            break;
                        case 69:
                            popup = UnlockUnit(15, 14);
                            break;
                        case 70:
                            popup = UnlockUnit(13, 12);
                            break;
                    }

                    if (DataManager.Instance.GetItemData(currentShopItem.ItemNum).UseType == 1)
                    {
                        var invenItem = CreateInvenItem(currentShopItem);
                        SuccessInvetoryItem(invenItem);
                    }
                }
            }
            else
            {
                NoticePopup popup = GUIResourceHelper.Instance.NoticePopup(new Vector3(0, 0, -120), DataManager.Instance.GetUITextData(7).Text);
            }
            // Game data is saved after every successful delivery.
            DataManager.Instance.SaveGameData();
        }
    }

}
