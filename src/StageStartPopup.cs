/*
 * Shows the stage intro popup and holds the stage until the player taps. Start fills the labels,
 * stretches the start button to the map's size and raises the scroll and popup blocks. A tap
 * dismisses the panel, and the end of its Dismiss Forward transition calls CloseTras. OnWaveStart
 * then starts the wave, lowers the blocks and destroys the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;



public class StageStartPopup:MonoBehaviour
{
	public UIButton startButton;
	public SpriteText stageText;
	public SpriteText waveText;
	public SpriteText themeText;
	public tk2dSprite bossTitle;
	public GameObject waveObject;
	//show items 
	public GameObject m_goldBooster;
	public GameObject m_midasTouch;
	
	StageManager stageManager;
	MonsterManager monsterManager;
	void Start()
	{
		stageManager = StageManager.Instance;
		monsterManager = MonsterManager.Instance;
		
		startButton.AddInputDelegate(this.StartButtonInputDelegate);
		
		stageText.Text = string.Format("{0:D2}",Convert.ToString(GameManager.instance.StageNo));
		// World-rank games hide the wave count.
		if(GameManager.instance.GameMode == ModeType.WORLD_RANK){
			waveObject.SetActiveRecursively(false);	
		}else{
			waveObject.SetActiveRecursively(true);
			waveText.Text = string.Format("{0:D2}",Convert.ToString(monsterManager.TotalWave));
		}
		themeText.Text = DataManager.Instance.GetStageData(GameManager.instance.StageNo).ThemeName;
		
		if(DataManager.Instance.GetStageData(GameManager.instance.StageNo).Type == ConstStageType.BOSS)
		{
			bossTitle.GetComponent<MeshRenderer>().enabled = true;
		}else
		{
			bossTitle.GetComponent<MeshRenderer>().enabled = false;
		}
		
		
		// Sizing the button to the whole map makes a tap anywhere on it start the stage.
		startButton.SetSize(
			StageManager.Instance.MapWidth,
			StageManager.Instance.MapHeight
			);
		
		GameManager.instance.EnableMapScroll = false;
		StageManager.Instance.EnableStagePopupBlock = true;
		transform.gameObject.GetComponent<UIPanel>().GetTransition("Dismiss Forward").AddTransitionEndDelegate(CloseTras);
		
		InventoryItem searchedItem = null;
		int itemIndex = 0;
		
		searchedItem = GameManager.instance.SearchInventoryItem(ItemNumber.GoldBooster,out itemIndex);
		string leftChargeText = DataManager.Instance.GetUITextData(40).Text;
		// Each booster line appears only while its stage rate is above zero. It shows the
		// remaining inventory count, or 0 when the item is not in the inventory; otherwise the
		// whole line is hidden.
		if(StageManager.Instance.AddGoldRate > 0)
		{
			if(searchedItem != null)
			{
				m_goldBooster.transform.FindChild("text").GetComponent<SpriteText>().Text = string.Format(leftChargeText, searchedItem.Qty);	
			}else
			{
				m_goldBooster.transform.FindChild("text").GetComponent<SpriteText>().Text = string.Format(leftChargeText,0);
			
			}	
		}else{
			m_goldBooster.SetActiveRecursively(false);
		}
		
		
		
		searchedItem = GameManager.instance.SearchInventoryItem(ItemNumber.MidasHands,out itemIndex);
		if(StageManager.Instance.AddRewardBoxItemRate > 0)
		{
			if(searchedItem != null)
			{
				m_midasTouch.transform.FindChild("text").GetComponent<SpriteText>().Text = string.Format(leftChargeText, searchedItem.Qty);	
			}
			else
			{
				m_midasTouch.transform.FindChild("text").GetComponent<SpriteText>().Text = string.Format(leftChargeText,0);
			}	
		}else{
			m_midasTouch.SetActiveRecursively(false);
		}
	}
	void StartButtonInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1){
				return;	
			}
			DestoryUI();		
		}
		
	}
	
	/// <summary>
	/// Called at the end of the dismiss transition; a null transition does nothing.
	/// </summary>
	public void CloseTras(EZTransition trans)
	{
		if(trans != null)
		{
			StartCoroutine(OnWaveStart());
		}
	}
	
	void DestoryUI()
	{
		transform.gameObject.GetComponent<UIPanel>().Dismiss();
	}
	
	/// <summary>
	/// Waits 0.7 seconds of scaled time before starting the wave.
	/// </summary>
	IEnumerator OnWaveStart()
	{
		yield return new WaitForSeconds(0.7f);
		stageManager.OnWaveStart();
		GameManager.instance.EnableMapScroll = true;
		StageManager.Instance.EnableStagePopupBlock = false;
		Destroy(gameObject);
	}
}
