using UnityEngine;

/// <summary>
/// Button advertising one hero; the product id comes from UpdateInfo and a tap opens that hero's
/// scout offer.
/// </summary>
public class ScoutHeroButton : MonoBehaviour {


	// 텍스트
	public SpriteText m_description;
	// 버튼
	public UIButton m_button;
	// 스카우트 팝업
	private GameObject m_scoutPopupObject;
	// 상품 id
	private string m_productId;
	
	// Use this for initialization
	void Start () {
		m_button.AddInputDelegate(ButtonInput);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// shop 아이템 번호에 따른 다른 상점 id호출 ex) 32 witch 상점 호출
	public void UpdateInfo(int itemNo)
	{
		Debug.Log("\t item no "+itemNo);
		// Item numbers other than 32, 33 and 71 leave the product id and text unset, so a tap
		// looks up a null product id.
		switch (itemNo)
		{
			case 32 :
				SetProductID(itemNo, "32120");
				SetDescription(62);
				break;
			case 33 :
				SetProductID(itemNo, "33120");	
				SetDescription(65);			
				break;
			// 71
			case 71 :
				SetProductID(itemNo, "71120");
				SetDescription(UITextType.ScoutSummoner);
				break;
		}
	}
    
	// 중국일때는 해당 상품 아이디 호출
	void SetProductID(int itemNo, string productID)
	{
		// Outside China the fixed id is item number plus "120", e.g. 32 gives "32120"; in China
		// the id comes from DataManager.
		if (GameManager.instance.isChinese() == false) {
			m_productId = productID;
		} else {
			m_productId = DataManager.Instance.GetProductID(itemNo);
		}
	}

	// 설명 텍스트 설정
	void SetDescription(int textType)
	{
		m_description.Text = DataManager.Instance.GetUITextData(textType).Text;
	}

	public void ShowScoutPopup(ShopItem item)
	{
		// Only one scout popup per button: later taps are ignored while the first instance is
		// still referenced.
		if (m_scoutPopupObject == null)
        {
			m_scoutPopupObject = GameObject.Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/common/scout_popup2")) as GameObject;
            
			// promotion, 스카우트 아이템 번호 설정
			m_scoutPopupObject.GetComponent<ScoutPopup>().UpdateInfo(item);
        }
        
	}
    
	void ButtonInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
          	if( Input.touchCount > 1 )
              	return;

			// promotion
			ShowScoutPopup(DataManager.Instance.GetShopItemByProductID(m_productId));
		}
	}
}
