/*
 * Runs the bottom bar of a stage: pause and speed toggles, an item-panel toggle in an English and
 * a Chinese copy, and four item slots filled from GameManager's capsule inventory. Start caches
 * the slots and routes all four toggles to ValueChangeDelegate, which tells them apart by sender.
 * It then fills the slots and shows the copy for the current language. Tapping an item icon
 * selects or deselects it through GameUIManager.
 */
using System;
using UnityEngine;


public class StageBottomMenu:MonoBehaviour
{
	StageManager m_stageManager;
	public UIStateToggleBtn m_pauseButton;
	public UIStateToggleBtn m_speedButton;
	public UIStateToggleBtn m_englishItemButton;
	public UIStateToggleBtn m_chineseItemButton;
	public UIPanel m_itemSlotPanel;
	public BoxCollider m_itemSlotBlock;
	/// <summary>
	/// Slot transforms and the icons placed in them share an index from 0 to 3. The slot children
	/// are named 0 to 3, and those names become each icon's SlotNo.
	/// </summary>
	Transform[] m_itemSlotArray = new Transform[4];
	GameObject[] m_itemArray = new GameObject[4];
	
	
	void Start()
	{
		m_stageManager = StageManager.Instance;
		
		m_itemSlotArray[0] = this.transform.FindChild("Item Slot").FindChild("0");
		m_itemSlotArray[1] = this.transform.FindChild("Item Slot").FindChild("1");
		m_itemSlotArray[2] = this.transform.FindChild("Item Slot").FindChild("2");
		m_itemSlotArray[3] = this.transform.FindChild("Item Slot").FindChild("3");
		m_englishItemButton.AddValueChangedDelegate(this.ValueChangeDelegate);
		m_chineseItemButton.AddValueChangedDelegate(this.ValueChangeDelegate);
		m_pauseButton.AddValueChangedDelegate(this.ValueChangeDelegate);
		m_speedButton.AddValueChangedDelegate(this.ValueChangeDelegate);
		
		foreach(Transform slot in m_itemSlotArray)
		{
			slot.FindChild("UseBtn").GetComponent<UIButton>().Hide(true);
		}
		
		UpdateItemSlot();
		
		m_englishItemButton.SetToggleState("Show");
		m_chineseItemButton.SetToggleState("Show");
		OnChangingLanguage();
	}
	
	
	public void OnChangingLanguage()
	{
		ChangeButton(m_englishItemButton, m_chineseItemButton);
	}
	
	/// <summary>
	/// Activates only the copy for the current language and copies the hidden copy's state onto it.
	/// Switching language therefore keeps the item panel shown or hidden.
	/// </summary>
	void ChangeButton(UIStateToggleBtn englishButton, UIStateToggleBtn chineseButton) {
		if(GameManager.instance.isEnglish()) {
			chineseButton.gameObject.active = false;
			englishButton.gameObject.active = true;
			m_englishItemButton.SetToggleState(m_chineseItemButton.StateName);
		} else {
			englishButton.gameObject.active = false;
			chineseButton.gameObject.active = true;
			m_chineseItemButton.SetToggleState(m_englishItemButton.StateName);
		}
	}
	
	void Update()
	{
	}
	
	void OnDestroy()
	{
		m_itemSlotArray = null;
	
		m_stageManager = null;
	}
	
	void ValueChangeDelegate(IUIObject obj)
	{
		// The item panel toggles do nothing while the tutorial disables the USE_ITEM step. Hide
		// dismisses the panel and disables the block collider; Show brings both back.
		if(obj == m_englishItemButton)
		{
			if(!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.USE_ITEM))
			{
				if(m_englishItemButton.StateName.Equals("Hide"))
				{
					m_itemSlotPanel.Dismiss();
					m_itemSlotBlock.enabled = false;
				}else if(m_englishItemButton.StateName.Equals("Show"))
				{
					m_itemSlotPanel.BringIn();
					m_itemSlotBlock.enabled = true;
				}
			}
		}else if(obj == m_chineseItemButton)
		{
			if(!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.USE_ITEM))
			{
				if(m_chineseItemButton.StateName.Equals("Hide"))
				{
					m_itemSlotPanel.Dismiss();
					m_itemSlotBlock.enabled = false;
				}else if(m_chineseItemButton.StateName.Equals("Show"))
				{
					m_itemSlotPanel.BringIn();
					m_itemSlotBlock.enabled = true;
				}
			}
		}else if(obj == m_pauseButton)
		{
			if (m_pauseButton.StateName.Equals("PAUSE"))
			{
				StageManager.Instance.SetStageState(StageState_Enum.Pause); 
			}
			else if (m_pauseButton.StateName.Equals("RESUME"))
			{
				StageManager.Instance.SetStageState(StageState_Enum.Play); 
			}
		}else if(obj == m_speedButton)
		{
			if(m_speedButton.StateName.Equals("X1"))
			{
				StageManager.Instance.SetGameSpeed(1);
			}else if(m_speedButton.StateName.Equals("X2"))
			{
				StageManager.Instance.SetGameSpeed(2);
			}
		    // Until the tutorial is cleared, any speed change also advances the tutorial's SPEED
		    // step.
		    if (!GameManager.instance.TutorialCleared)
				TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.SPEED);
		}
	
	}
	/// <summary>
	/// Rebuilds the slots from scratch: it destroys the previous icons, clears every quantity
	/// label, then places one icon per inventory entry in inventory order. The arrays hold four
	/// entries, so the inventory must not exceed four items.
	/// </summary>
	public void UpdateItemSlot()
	{	
		
		
		foreach(GameObject item in m_itemArray)
		{
			Destroy(item);
		}
		
		foreach(Transform slot in m_itemSlotArray)
		{
			slot.FindChild("Text").GetComponent<SpriteText>().Text= string.Empty;
		}
		
		int index = 0;
		foreach(InventoryItem capsuleItem in GameManager.instance.CapsuleInventory)
		{
			int itemNum = capsuleItem.ItemNum;
				
			m_itemArray[index] = CreateItemIcon(itemNum);
			
			m_itemSlotArray[index].FindChild("Text").GetComponent<SpriteText>().Text= Convert.ToString(capsuleItem.Qty);
			m_itemArray[index].GetComponent<CapsuleItemIcon>().SlotNo = Convert.ToInt32(m_itemSlotArray[index].name);
			
			
			// An item used ten or more times this stage is disabled and tinted with red 0, green
			// 0.5, blue 1, keeping its alpha. A use count of 9 leaves it enabled.
			if(StageManager.Instance.GetCapsuleItemUseCount(itemNum) < 10)
			{	
				m_itemArray[index].GetComponent<UIButton>().controlIsEnabled = true;
			}else{
				m_itemArray[index].GetComponent<UIButton>().controlIsEnabled = false;
				m_itemArray[index].GetComponent<UIButton>().Color = new Color(0,0.5f,1.0f,m_itemArray[index].GetComponent<UIButton>().Color.a);
			}
			
			m_itemArray[index].transform.parent = m_itemSlotArray[index].transform;
			m_itemArray[index].transform.localPosition = new Vector3(0,0,-2);
			
			
			index++;
		}	
		
		
	}
	
	/// <summary>
	/// Loads the prefab named by the item number under UI/stage/Capsule Buttons, so item 7 loads
	/// Capsule Buttons/7. It attaches a CapsuleItemIcon carrying that number, plus the tap handler.
	/// </summary>
	public GameObject CreateItemIcon(int itemNum)
	{
		GameObject newItem = null;
		
		
		newItem = (GameObject)GameObject.Instantiate(Resources.Load("UI/stage/Capsule Buttons/" + itemNum));
		
		newItem.tag = "capsule icon";
		//기타 속성 설정
		CapsuleItemIcon capsuleIcon = newItem.AddComponent<CapsuleItemIcon>();
		capsuleIcon.ItemNo = itemNum;
		
		newItem.GetComponent<UIButton>().AddInputDelegate(this.ItemButtonDelegate);
		
		return newItem;
	}
	void ItemButtonDelegate(ref POINTER_INFO ptr) 
	{
		
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			if(Input.touchCount > 1)
				return;
			
			// Toggles a single selection. With nothing selected, the tapped icon becomes selected
			// and shows the trap guide or the use button. With an item already selected, any tap
			// hides the UI for that selected item's type and clears the selection, so tapping a
			// second icon does not switch to it.
			if(GameUIManager.Instance.SelectedItem == null)
			{
				GameUIManager.Instance.SelectedItem = ptr.targetObj.gameObject;
				int capsuleType = GameUIManager.Instance.SelectedItem.GetComponent<CapsuleItemIcon>().CapsuleType;
				if(capsuleType == CapsuleItemType_.Trap)
				{
					GameUIManager.Instance.ShowTapInstallGuideUI();
				}else
				{
					GameUIManager.Instance.ShowUseItemButton();
				}
				
			}else{
				int capsuleType = GameUIManager.Instance.SelectedItem.GetComponent<CapsuleItemIcon>().CapsuleType;
				if(capsuleType == CapsuleItemType_.Trap)
				{
					GameUIManager.Instance.HideTapInstallGuideUI();
				}else
				{
					GameUIManager.Instance.HideUseItemButton();
				}
				GameUIManager.Instance.SelectedItem = null;
			}
		}
		
		
	
		
	}
}
