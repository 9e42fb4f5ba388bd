/*
 * Maps a shop item number to a product ID, choosing one ID set when GameManager reports Chinese
 * and another otherwise, plus an image number. A single-finger tap shows that image in the
 * Upgrade@Units popup and opens a ScoutPopup for the shop item found by that product ID.
 * UpdateInfo must run before the first tap, since the tap reads both fields.
 */
using UnityEngine;

public class ScoutUnitButton : MonoBehaviour {

	public UIButton m_button;
	
	private GameObject m_scoutPopupObject;
	private string m_productId;
	private int m_imageNo;
	
	// Use this for initialization
	void Start () {
		m_button.AddInputDelegate(ButtonInput);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Item numbers outside the listed cases leave both fields as an earlier call set them.
	/// </summary>
	public void UpdateInfo(int itemNo)
	{
		if(GameManager.instance.isChinese())
		{
			switch(itemNo)
			{
			case 32 :
				m_productId = "ssengr_g12";
				break;
			case 33 :
				m_productId = "ssengr_g13";
				break;
			case 65:
				m_productId = "ssengr_g20";
				break;
			case 66:
				m_productId = "ssengr_g21";
				break;
			case 67:
				m_productId = "ssengr_g22";
				break;
			case 68:
				m_productId = "ssengr_g23";
				break;
			case 69:
				m_productId = "ssengr_g24";
				break;
			case 70:
				m_productId = "ssengr_g25";
				break;
			}
		}
		else
		{
			switch(itemNo)
			{
			case 32 :
				m_productId = "32120";
				break;
			case 33 :
				m_productId = "33120";
				break;
			case 65:
				m_productId = "65120";
				break;
			case 66:
				m_productId = "66120";
				break;
			case 67:
				m_productId = "67120";
				break;
			case 68:
				m_productId = "68120";
				break;
			case 69:
				m_productId = "69120";
				break;
			case 70:
				m_productId = "70120";
				break;
			}
		}
		
		// Items 32 and 33 set no image number, so it keeps its default of zero or an earlier
		// value.
		switch(itemNo)
		{
			case 32:
				break;
			case 33:
				break;
			case 65:
				m_imageNo = 4;
				break;
			case 66:
				m_imageNo = 6;
				break;
			case 67:
				m_imageNo = 8;
				break;
			case 68:
				m_imageNo = 10;
				break;
			case 69:
				m_imageNo = 12;
				break;
			case 70:
				m_imageNo = 14;
				break;
		}
	}
	
	//소환수 구매 Popup 표시
	public void ShowScoutPopup(ShopItem item)
	{
		// A popup is created only while no reference is held, and nothing here clears that
		// reference.
		if(m_scoutPopupObject == null)
		{
			m_scoutPopupObject = Instantiate(ResourceLoadManager.Instance.GetResourceObjectFromPath("UI/common/scout_popup2")) as GameObject;

			m_scoutPopupObject.GetComponent<ScoutPopup>().UpdateInfo(item);
		}
	}
	
	private void ButtonInput(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			// Taps made with more than one finger are ignored.
			if(Input.touchCount > 1)
				return;
			
			// An active object named Upgrade@Units must exist in the scene, because
			// GameObject.Find returns null otherwise.
			GameObject.Find("Upgrade@Units").GetComponent<UnitUpgradePopup>().UpdateUnitIllust(m_imageNo);
			ShowScoutPopup(DataManager.Instance.GetShopItemByProductID(m_productId));
		}
	}
}
