using UnityEngine;


public class ScoutPopup : MonoBehaviour {

	public Transform m_charImageFocus;
	
	public Transform m_sdImageFocus;
	
	public UIButton m_closeBtn;
	public UIButton m_buyBtn;
    public float m_charImagescale = 1.0f;
	
	public SpriteText m_name;
	public SpriteText m_description;
	public SpriteText m_price;
	private int m_itemNo;
	private ShopItem m_shopItem;
	private GameObject charImage;
	
	private bool isInit = false;
	
	GameObject CreateSprite(tk2dSpriteCollection collection, string spriteName)
	{
		GameObject image = new GameObject("sdImage");

		image.AddComponent<tk2dSprite>().SwitchCollectionAndSprite(collection.spriteCollection, collection.spriteCollection.GetSpriteIdByName(spriteName));
		
		return image;
	}
	
	GameObject CreateSprite(string name)
	{
		return Instantiate(Resources.Load("UI/common/SD Uint Images/" + name)) as GameObject;
	}
	
	public void UpdateInfo(ShopItem item)
	{
		m_itemNo = item.ItemNum;
		m_shopItem = item;
		
		if(isInit == false) { return; }
		
		GameObject sdImage = null;
		switch(m_itemNo)
		{
			
		case ItemNumber.Witch:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/witch");
			}
			
			sdImage = CreateSprite("witch");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(61).Text;
			m_description.Text = DataManager.Instance.GetUITextData(63).Text;
			break;
		case ItemNumber.Assassin:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/assassin");
			}
			
			sdImage = CreateSprite("assassin");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, -30f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(64).Text;
			m_description.Text = DataManager.Instance.GetUITextData(66).Text;
			break;
		case ItemNumber.SwordMaster:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/swordmaster");
			}
			
			sdImage = CreateSprite("swordmaster");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(43).Text;
			Debug.Log("UpdateInfo " + m_name.Text + "\t\t\t" + DataManager.Instance.GetUITextData(43).Text );
			m_description.Text = DataManager.Instance.GetUITextData(45).Text;
			break;
		case ItemNumber.LanceMaster:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/lancemaster");
			}
			
			sdImage = CreateSprite("lancemaster");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(46).Text;
			m_description.Text = DataManager.Instance.GetUITextData(48).Text;
			break;
		case ItemNumber.WildShooter:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/wildshooter");
			}
			
			sdImage = CreateSprite("wildshooter");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(49).Text;
			m_description.Text = DataManager.Instance.GetUITextData(51).Text;
			break;
		case ItemNumber.Sniper:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/sniper");
			}
			
			sdImage = CreateSprite("sniper");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(52).Text;
			m_description.Text = DataManager.Instance.GetUITextData(54).Text;
			break;
		case ItemNumber.Sorcerer:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/sorcerer");
			}
			
			sdImage = CreateSprite("sorcerer");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(55).Text;
			m_description.Text = DataManager.Instance.GetUITextData(57).Text;
			break;
		case ItemNumber.Sage:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/sage");
			}
			
			sdImage = CreateSprite("sage");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(58).Text;
			m_description.Text = DataManager.Instance.GetUITextData(60).Text;
			break;
		case ItemNumber.Summoner:
			if(m_charImageFocus != null)
			{
				charImage = SmartPool.Spawn("UI/common/CharacterImg/summoner");
			}
			
			sdImage = CreateSprite("summoner");
			
			sdImage.transform.parent = m_sdImageFocus;			
			sdImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			m_name.Text = DataManager.Instance.GetUITextData(UITextType.Summoner).Text;
			m_description.Text = DataManager.Instance.GetUITextData(UITextType.SummonerDescription).Text;
			break;
		}
		
		// 이미지 추가
		if(m_charImageFocus != null)
		{
			charImage.transform.parent = m_charImageFocus;			
			charImage.transform.localPosition = new Vector3(0f, 0f, 0f);
			
			charImage.GetComponent<tk2dSprite>().scale = new Vector3(m_charImagescale,m_charImagescale,m_charImagescale);
		}
		
		sdImage.layer = LayerMask.NameToLayer("FixedUI");
		m_price.Text = string.Format("{0:#,0}", item.Price);
		
		if(GameManager.instance.isChinese())
		{
			tk2dSprite itemIcon = m_price.transform.parent.GetComponent<tk2dSprite>();
			
			if( m_shopItem.Kind == 1 ) itemIcon.spriteId = itemIcon.GetSpriteIdByName("icon_yuan");
		}
		
		GetComponent<UIPanel>().BringIn();
	}
	
	int GetUnitNumber(int itemNo)
	{
		int unitNo = 0;
		switch(itemNo)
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
	

#region MonoBehaviour
	void Awake()
	{
		m_buyBtn.AddInputDelegate(BuyButtonInput);
		m_closeBtn.AddInputDelegate(CloseButtonInput);

		GetComponent<UIPanel>().GetTransition("Dismiss Forward").AddTransitionEndDelegate(new EZTransition.OnTransitionEndDelegate(PanelTransEnd));

		if(GameManager.instance.isEnglish())
		{
			m_description.lineSpacing = 0.5f;
		}		
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(isInit == false)
		{
			isInit = true;
			
			Init();
		}
	}
	
	void Init()
	{
		Title.FillText(m_buyBtn.gameObject, DataManager.Instance.GetUITextData(UITextType.Scout));
		
		UpdateInfo(m_shopItem);
	}
	
	public void PanelTransEnd(EZTransition trans)
	{
		if(trans != null)
		{
			SmartPool.Kill(charImage);
			SmartPool.Kill(gameObject);
		}
	}
	
	void DestoryUI()
	{
		GetComponent<UIPanel>().Dismiss();
	}
#endregion
	
#region InputEvents
	private void CloseButtonInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1)
				return;
			PostProc();
			DestoryUI();
		}
	}
	
	private void BuyConfirm(bool confirm)
	{
		if (confirm == true)
		{
			NoticePopup ui = null;
			if( CheckAmount(m_shopItem) == false)
			{
				if(m_shopItem.Kind == 0)
					ui = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
														DataManager.Instance.GetUITextData(17).Text	);
				else
					ui = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
														DataManager.Instance.GetUITextData(18).Text	);
				PostProc();
			}
			else
			{
				BuyItem(m_shopItem, (int)m_shopItem.Price);
			}
			DestoryUI();
		}
	}

	// 구매 버튼 입력 처리
	private void BuyButtonInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			if(Input.touchCount > 1)
				return;
			if(!GameManager.instance.TutorialCleared)
			{
				NoticePopup ui = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -190.0f),	
													DataManager.Instance.GetUITextData(85).Text	);
				return;
			}
			ConfirmPopup ui2 = GUIResourceHelper.Instance.ConfirmPopup(new Vector3(0.0f, 0.0f, -190.0f),	
														DataManager.Instance.GetUITextData(84).Text	);
			ui2.SetConfirmDelegate(BuyConfirm);
		}
	}
#endregion
	//금액 검사
	private bool CheckAmount(ShopItem item)
	{
		bool bCanBy = false;
		//구매가 골드일적에
		if( item.Kind == 0 )
		{
			//골드가 넉넉한 경우
			if(GameManager.instance.TotalGold >= item.Price)
			{
				bCanBy = true;
			}
		}
		//구매가 원일 적에
		else if( item.Kind == 1 )
		{
			bCanBy = true;
		}
		else if( item.Kind == 2 )
		{
			if( GameManager.instance.TotalSSEN >= item.Price)
			{
				bCanBy = true;
			}
		}
		
		return bCanBy;
	}
	
	//구매
	private void BuyItem(ShopItem item, int price)
	{
		bool enableBuy 			= false;
		int firstUnitNo 		= 0;
		
		NoticePopup ui = null;
		// 아이템 번호 체크
		switch(item.ItemNum)
		{
		case 32:  //마법사
				
			if(GameManager.instance.SearchUnlockHero(17) == false)
			{
				enableBuy = true;
				PurchaseOrUnlockHero(item.ItemNum, 17, 9);
			}
			else //이미 보유한경우
			{
				// 해금된 경우의 알림 표시
				ui = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
														DataManager.Instance.GetUITextData(14).Text	);	
				return;
			}
			break;
		case 33:	// 도적
				
			if(GameManager.instance.SearchUnlockHero(20) == false)
			{
				enableBuy = true;
				PurchaseOrUnlockHero(item.ItemNum, 20, 10);
			}
			else
			{
				ui = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
														DataManager.Instance.GetUITextData(15).Text	);	
				return;
			}
			break;
		case 65:
			if( UnlockUnit(65, 
				5, 
				4, 
				ui, out enableBuy) == false )
				return;
			break;
		case 66:
			if( UnlockUnit(66, 
				3, 
				2, 
				ui, out enableBuy) == false )
				return;
			break;
		case 67:
			if( UnlockUnit(67, 
				10, 
				9, 
				ui, out enableBuy) == false )
				return;
			break;
		case 68:
			if( UnlockUnit(68, 
				8, 
				7, 
				ui, out enableBuy) == false )
				return;
			break;
		case 69:
			if( UnlockUnit(69, 
				15, 
				14, 
				ui, out enableBuy) == false )
				return;
			break;
		case 70:
			if( UnlockUnit(70, 
				13, 
				12, 
				ui, out enableBuy) == false )
				return;
			break;
		case 71:	// 소환사
				
			if(GameManager.instance.SearchUnlockHero(18) == false)
			{
				enableBuy = true;
				PurchaseOrUnlockHero(item.ItemNum, 18, 115);
			}
			else
			{
				ui = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
														DataManager.Instance.GetUITextData(116).Text	);	
				return;
			}
			break;
		}
		
		if(enableBuy == true)
		{
			if(item.Kind == 0)
			{
				GameManager.instance.TotalGold -= price;
				GameManager.instance.ItemBuyCount++;
			}
			else if( item.Kind == 2 )
			{
				GameManager.instance.TotalSSEN -= price;
				GameManager.instance.ItemBuyCount++;
			}
			GameObject.Find("Carry Money").GetComponent<CarryMoney>().UpdateMoney();
			DataManager.Instance.SaveGameData();
		}
		
		PostProc();
	}
	
	private void PurchaseOrUnlockHero(int itemNo, int unitNo, int textType)
	{
		//중국일경우에는 빌링 처리
		if( IsChineseCashItem() == true)
		{
			#if UNITY_ANDROID
			if(!GameManager.instance.IsJAMO())
			{
				string productID = DataManager.Instance.GetProductID(itemNo);
				ItemPurchaseManager.Instance.Purchase(productID, ItemDeliveryDelegate);
			}
			else
			{
				ItemDeliveryDelegate(true);
			}
			#else
			string productID = DataManager.Instance.GetProductID(itemNo);
			ItemPurchaseManager.Instance.Purchase(productID, ItemDeliveryDelegate);
			#endif
		}
		else
		{
			UnlockHero(unitNo, textType);
		}
	}
	
	private void UnlockHero(int unitNo, int textType)
	{
		GameManager.instance.SetUnlockHero(unitNo);
		GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
												DataManager.Instance.GetUITextData(textType).Text	);
	}
	
	private bool UnlockUnit(int itemNo, int firstUnit, int secondUnit, NoticePopup popup, out bool enableBuy)
	{
		enableBuy = false;
		
		if(GameManager.instance.SearchUnlockUnit(firstUnit) == false)
		{
			enableBuy = true;
			PurchaseOrUnlockUnit(itemNo, firstUnit, secondUnit);
		}
		else 
		{
			// 해금된 경우의 알림 표시
			popup = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
													DataManager.Instance.GetUITextData(69).Text	);	
			return false;
		}
		
		return true;
	}
	
	private void PurchaseOrUnlockUnit(int itemNo, int firstUnit, int secondUnit)
	{
		//중국일경우에는 빌링 처리
		if( IsChineseCashItem() == true)
		{
			#if UNITY_ANDROID
			if(!GameManager.instance.IsJAMO())
			{
				string productID = DataManager.Instance.GetProductID(itemNo);
				ItemPurchaseManager.Instance.Purchase(productID, ItemDeliveryDelegate);
			}
			else
			{
				ItemDeliveryDelegate(true);
			}
			#else
			string productID = DataManager.Instance.GetProductID(itemNo);
			ItemPurchaseManager.Instance.Purchase(productID, ItemDeliveryDelegate);
			#endif
		}
		else
		{
			UnlockUnit(firstUnit, secondUnit);
		}
	}
	
	private NoticePopup UnlockUnit(int firstUnit, int secondUnit)
	{
		if(GameManager.instance.SearchUnlockUnit(secondUnit) == false)
		{
			GameManager.instance.SetUnlockUnit(secondUnit);
		}
		
		GameManager.instance.SetUnlockUnit(firstUnit);
		
		// 해금 알림 표시
		NoticePopup popup = GUIResourceHelper.Instance.NoticePopup(	new Vector3(0.0f, 0.0f, -120.0f),	
												DataManager.Instance.GetUITextData(70).Text	);
		return popup;
	}
	
	public void ItemDeliveryDelegate(bool isResult)
	{
		if( isResult == true && IsChineseCashItem() == true)
		{
			switch(m_shopItem.ItemNum)
			{
			case 32 : //마법사
				UnlockHero(17, 9);
				break;
			case 33 : //도적
				UnlockHero(20, 10);
				break;
			case 65: 
				UnlockUnit(5, 
					4);
				break;
			case 66:
				UnlockUnit(3, 
					2);
				break;
			case 67:
				UnlockUnit(10, 
					9);
				break;
			case 68:
				UnlockUnit(8, 
					7);
				break;
			case 69:
				UnlockUnit(15, 
					14);
				break;
			case 70:
				UnlockUnit(13, 
					12);
				break;
			}
			DataManager.Instance.SaveGameData();
		}
	}
	
	private bool IsChineseCashItem()
	{
		if( GameManager.instance.isChinese() == false) return false;
	
		return m_shopItem.Kind == 1;
	}
	
	private void PostProc()
	{
		// ShopScene 일 경우 장비 갱신
		if(Application.loadedLevelName.Equals("shop"))
		{
			GameObject.Find("EquipPopup").GetComponent<EquipPopup>().Init();
		}
		else if(Application.loadedLevelName.Equals("upgrade"))
		{
			if(GameObject.Find("Upgrade@Heros") != null)
			{
				GameObject.Find("Upgrade@Heros").GetComponent<HeroUpgradePopup>().Init();
			}
			if(GameObject.Find("Upgrade@Units") != null)
			{
				GameObject.Find("Upgrade@Units").GetComponent<UnitUpgradePopup>().Init();
			}
		}
	}
	
}
