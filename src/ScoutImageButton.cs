/*
 * Shows one hero chosen at random, with its name, blurb and image, and opens a scout popup for
 * that hero's shop product when tapped. Start wires the tap handler. The first Update runs Init
 * once, which picks the hero, fills the texts, spawns the image from the pool under
 * m_charImageFocus and records the product id. A tap looks up the ShopItem by that id and spawns
 * the popup only if this button has not already spawned one.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoutImageButton : MonoBehaviour {

	// 이미지
	public Transform m_charImageFocus;
	// 영웅의 이름
	public SpriteText m_name;
	// 영웅 소개
	public SpriteText m_text;
	// 버튼
	private UIButton m_button;
	// 캐릭터 번호
	private int m_itemNo;
	// 상품 id
	private string m_productId;
	/// <summary>
	/// Keeps the spawned popup, so later taps do not spawn another while this reference is set.
	/// </summary>
	private GameObject m_scoutPopupObject;
	// 초기화 했는지
	private bool m_isInit;
	// 사이즈 조절값
	public float m_scale = 0.64f;
    // 랜덤 아이템 번호를 위한 리스트
    private List<int> m_itemNoList = new List<int>();

	// Use this for initialization
	void Start () {
		m_button = GetComponent<UIButton>();
		m_button.AddInputDelegate(ButtonInput);
		
	}
	
	// Update is called once per frame
	void Update () {
        // Init runs on the first frame after Start, not in Start; the flag is set before the call
        // so it runs only once.
        if (!m_isInit)
        {
            m_isInit = true;
            Init();
        }
	}

	// 초기화
	void Init()
	{
        // 랜덤을 위한 대상 리스트
        m_itemNoList.Add(32);
        m_itemNoList.Add(33);
        m_itemNoList.Add(65);
        m_itemNoList.Add(66);
        m_itemNoList.Add(67);
        m_itemNoList.Add(68);
        m_itemNoList.Add(69);
        m_itemNoList.Add(70);
        m_itemNoList.Add(71);
        // Random.Range with ints leaves out the upper bound, so the index runs from 0 to 8 over
        // the nine entries, each equally likely; for example, index 3 picks 66.
        m_itemNo = m_itemNoList[UnityEngine.Random.Range(0, m_itemNoList.Count)];

		GameObject charObject = null;
		switch (m_itemNo)
		{
			case 32:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/witch"); 
	        	m_name.Text = DataManager.Instance.GetUITextData(61).Text;
		        m_text.Text = DataManager.Instance.GetUITextData(62).Text;
		        // Heroes 32, 33 and 71 take their product id from DataManager; the rest use fixed
		        // ids made of the item number followed by 120.
		        m_productId = DataManager.Instance.GetProductID(m_itemNo);				
				break;
			case 33:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/assassin");
		        m_name.Text = DataManager.Instance.GetUITextData(64).Text;
		        m_text.Text = DataManager.Instance.GetUITextData(65).Text;
		        m_productId = DataManager.Instance.GetProductID(m_itemNo);	
				break;	
			case 65:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/swordmaster");
	            m_name.Text = DataManager.Instance.GetUITextData(43).Text;
	            m_text.Text = DataManager.Instance.GetUITextData(44).Text;
	            m_productId = "65120";
				break;
			case 66:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/lancemaster");
	            m_name.Text = DataManager.Instance.GetUITextData(46).Text;
	            m_text.Text = DataManager.Instance.GetUITextData(47).Text;
	            m_productId = "66120";
				break;
			case 67:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/wildshooter");
	            m_name.Text = DataManager.Instance.GetUITextData(49).Text;
	            m_text.Text = DataManager.Instance.GetUITextData(50).Text;
	            m_productId = "67120";
				break;
			case 68:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/sniper");
		        m_name.Text = DataManager.Instance.GetUITextData(52).Text;
		        m_text.Text = DataManager.Instance.GetUITextData(53).Text;
		        m_productId = "68120";
				break;
			case 69:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/sorcerer");
		        m_name.Text = DataManager.Instance.GetUITextData(55).Text;
		        m_text.Text = DataManager.Instance.GetUITextData(56).Text;
		        m_productId = "69120";
				break;
			case 70:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/sage");
		        m_name.Text = DataManager.Instance.GetUITextData(58).Text;
		        m_text.Text = DataManager.Instance.GetUITextData(59).Text;
		        m_productId = "70120";
				break;
			case 71:
				charObject = SmartPool.Spawn("UI/common/CharacterImg/summoner");
		        m_name.Text = DataManager.Instance.GetUITextData(UITextType.Summoner).Text;
		        m_text.Text = DataManager.Instance.GetUITextData(UITextType.ScoutSummoner).Text;
		        m_productId = DataManager.Instance.GetProductID(m_itemNo);
				break;
		}

		// charObject is set in every case, because m_itemNo can only be one of the numbers listed.
		charObject.transform.parent = m_charImageFocus;
		charObject.transform.localPosition = new Vector3(0,0,0);
		// The scale is the same on all axes; with the default 0.64 the image is drawn at 64% size.
		charObject.GetComponent<tk2dSprite>().scale = new Vector3(m_scale,m_scale,m_scale);
	}

	public void ShowScoutPopup(ShopItem item)
	{
		if (m_scoutPopupObject == null)
        {
			// Spawned from the pool path scout_popup, while ScoutHeroButton instantiates
			// scout_popup2 instead.
			m_scoutPopupObject = SmartPool.Spawn("UI/common/scout_popup") ;

			// promotion, 스카우트 아이템 번호 설정
			m_scoutPopupObject.GetComponent<ScoutPopup>().UpdateInfo(item);
        }
        
	}

	void ButtonInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
          	// Multi-touch taps are ignored; the shop item is looked up again from m_productId on
          	// each tap.
          	if( Input.touchCount > 1 )
              	return;

			// promotion
			ShowScoutPopup(DataManager.Instance.GetShopItemByProductID(m_productId));
		}
	}
}
