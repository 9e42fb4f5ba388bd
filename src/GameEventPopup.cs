using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the current stage's dialogue entries in order, granting each entry's reward, then resumes
/// the stage flow by FSM state.
/// </summary>
public class GameEventPopup : MonoBehaviour
{
	public UIButton		m_nextButton;
	private int			m_totalEventCount;
	private int			m_currentEventCount;
	public SpriteText	m_nameText;
	public SpriteText	m_eventText;

	private GameEventDataList m_eventDataList;

	private GameObject m_unitImageObject;


	// 배틀 가이드 및 배틀 시작, 클리어 오버시에만 
	private GameObject [] m_guideObjs;

	public GameEventPopup()
	{
    }
	
	void Awake()
	{
		m_eventDataList = StageManager.Instance.CurrentGameEventDataList;
		
		m_totalEventCount = m_eventDataList.Count;
		
		m_currentEventCount = 0;
		
		// If the first entry's reward is already owned the whole event is skipped at once; this
		// assumes the list is not empty.
		if(CheckReward(m_eventDataList[0].RewardNo) == true)
		{
			EventFinish(true);
			return;
		}
		
		m_nextButton.AddInputDelegate(nextButtonDelegate);
	}
    
   	// Use this for initialization
	void Start()
	{
		// Blocks other popups and in-game UI and pauses the game until the dialogue ends;
		// DestoryUI releases these only for start events.
		StageManager.Instance.EnableStagePopupBlock = true;

		StageManager.Instance.EnableInGameUIBlock = true;
		GameManager.instance.EnableMapScroll = false;

		//배틀 가이드 및 배틀 시작, 클리어 오버시에만
		m_guideObjs = GameObject.FindGameObjectsWithTag("dispos_yes");
		foreach(GameObject obj in m_guideObjs)
		{
			// 배틀 가이드 제거시 오브젝트는 살려두고 Renderer 만 켜고 꺼준다.
			obj.GetComponent<MeshRenderer>().enabled = false;
		}
		StageManager.Instance.HideBottomMenu(true);
		
		GameEventProc(m_eventDataList[0]);

		StageManager.Instance.GamePause();
	}
    
	private void GameEventProc(GameEventData data)
	{		
		// An entry whose reward is already owned is skipped for display while more entries remain.
		if(CheckReward(data.RewardNo) == true)
		{
			if(m_currentEventCount < m_totalEventCount)
				return;
				
			EventFinish(false);
			
		}
		
		if (m_unitImageObject != null)
		{
			Destroy(m_unitImageObject);
		}
		
		m_unitImageObject = GUIResourceManager.Instance.CreateUnitIllust(ConvertUnitNo(data.TalkUnitNo));
		if (m_unitImageObject != null)
		{
			m_unitImageObject.transform.parent = this.transform;
		}
		
		m_nameText.Text = GetUnitName(data.TalkUnitNo);
		m_eventText.Text = data.Text;
		
		// Grants after display; CheckReward makes a later replay of the event skip it.
		RewardEvent(data.RewardNo);
	}
	
	private bool CheckReward(int type)
	{
		switch(type)
		{
			case 13:	return GameManager.instance.UnlockHardMode;
			case 4:	return GameManager.instance.UnlockHeroSpecialSkill;
			case 6:	return GameManager.instance.SearchUnlockHero(17);
			case 10:	return GameManager.instance.SearchUnlockHero(20);
			case 5:	return GameManager.instance.SearchUnlockTheme(2);
			case 9:	return GameManager.instance.SearchUnlockTheme(3);
			case 7:	return GameManager.instance.TakeEnchantStone1;
			case 8:	return GameManager.instance.TakeEnchantStone2;
			case 11:	return GameManager.instance.TakeEnchantStone3;	
			case 12:	return GameManager.instance.TakeGold3000;	
			
			case 18:	return GameManager.instance.SearchUnlockUnit(4);
			case 19:	return GameManager.instance.SearchUnlockUnit(9);
			case 20:	return GameManager.instance.SearchUnlockUnit(14);
			case 21:	return GameManager.instance.SearchUnlockUnit(2);
			case 22:	return GameManager.instance.SearchUnlockUnit(7);
			case 23:	return GameManager.instance.SearchUnlockUnit(12);
			case 24:	return GameManager.instance.SearchUnlockUnit(5);
			case 25:	return GameManager.instance.SearchUnlockUnit(10);
			case 26:	return GameManager.instance.SearchUnlockUnit(15);
			case 27:	return GameManager.instance.SearchUnlockUnit(3);
			case 28:	return GameManager.instance.SearchUnlockUnit(8);
			case 29:	return GameManager.instance.SearchUnlockUnit(13);
		}
	
		return false;
	}
	
	private void RewardEvent(int type)
	{
		switch(type)
		{
			case 13:
				GameManager.instance.UnlockHardMode = true;
				break;
			case 4:
				GameManager.instance.UnlockHeroSpecialSkill = true;
				break;
			case 6:
				GameManager.instance.SetUnlockHero(17);
				break;
			case 10:
				GameManager.instance.SetUnlockHero(20);
				break;
			case 5:
				GameManager.instance.SetUnlockTheme(2);
				break;
			case 9:
				GameManager.instance.SetUnlockTheme(3);
				break;
			case 30:
				GameManager.instance.SetUnlockTheme(4);
				break;
			case 7:
				GameManager.instance.TakeEnchantStone1 = true;
				break;
			case 8:
				GameManager.instance.TakeEnchantStone2 = true;
				break;	
			case 11:
				GameManager.instance.TakeEnchantStone3 = true;
				break;	
			case 12:
				GameManager.instance.TakeGold3000 = true;
				// The 3000 gold is paid once because TakeGold3000 is set with it and checked
				// before.
				GameManager.instance.TotalGold += 3000;
				break;						
		
			case 18:
				GameManager.instance.SetUnlockUnit(4);
				break;
			case 19:
				GameManager.instance.SetUnlockUnit(9);
				break;
			case 20:
				GameManager.instance.SetUnlockUnit(14);
				break;
			case 21:
				GameManager.instance.SetUnlockUnit(2);
				break;
			case 22:
				GameManager.instance.SetUnlockUnit(7);
				break;
			case 23:
				GameManager.instance.SetUnlockUnit(12);
				break;	
			case 24:
				GameManager.instance.SetUnlockUnit(5);
				break;
			case 25:
				GameManager.instance.SetUnlockUnit(10);
				break;
			case 26:
				GameManager.instance.SetUnlockUnit(15);
				break;
			case 27:
				GameManager.instance.SetUnlockUnit(3);
				break;
			case 28:
				GameManager.instance.SetUnlockUnit(8);
				break;
			case 29:
				GameManager.instance.SetUnlockUnit(13);
				break;						
		}
	}
	
	/// <summary>
	/// The fast path destroys the popup directly without restoring blocks or guide renderers, since
	/// Start has not yet set them.
	/// </summary>
	private void EventFinish(bool bfast)
	{
		if(bfast)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DestoryUI();
		}
		
		//배틀 가이드 및 배틀 시작, 클리어 오버시에만
		StageManager.Instance.HideBottomMenu(false);
		// Each FSM event state continues differently; an unlisted state leaves the stage paused.
		if(StageManager.Instance.ActiveFsmStateName.Equals("Stage Start Event"))
		{
			StageManager.Instance.GameResume();
			StageManager.Instance.OnWaveStart();
		}
		else if(StageManager.Instance.ActiveFsmStateName.Equals("Game Over Event"))
		{
			StageManager.Instance.OnGameOver();
		}
		else if(StageManager.Instance.ActiveFsmStateName.Equals("Game Clear Event"))
		{
			StageManager.Instance.OnStageFinished();
		}
		else if(StageManager.Instance.ActiveFsmStateName.Equals("Wave Start Event"))
		{
			StageManager.Instance.GameResume();
			StageManager.Instance.OnWaveStart();
		}
	}
	
	private void nextButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1)
				return;
				
			// Advancing past the last entry ends the event.
			m_currentEventCount++;
			
			if(m_currentEventCount < m_totalEventCount)
			{
				GameEventProc(m_eventDataList[m_currentEventCount]);
			}
			else
			{
				EventFinish(false);
			}
		}
	}
	
	private string GetUnitName(int unitNo)
	{
		string retName = null;

		switch(unitNo)
		{
			case 2: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 6: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 4: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 7: 
				// Monster talkers map to numbers from 1000 up; subtracting 1000 gives the monster
				// data index.
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case 8: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case 9: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case 3: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 10: 
				retName = "NPC";
				break;
			case 1: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 5: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;	
			case 17: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 18: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case 11: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 12: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 13: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 14: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 15: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case 16: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			default:
				retName = "...";
				break;
		}
		
		return retName;
	}
	
	/// <summary>
	/// Maps dialogue talker numbers to unit or monster numbers; unknown talkers map to 0.
	/// </summary>
	private int ConvertUnitNo(int unitNo)
	{
		int retUnitNo = 0;
		
		switch(unitNo)
		{
			case 2: 	retUnitNo = 6; break;
			case 6: 	retUnitNo = 20; break;
			case 4: 	retUnitNo = 16; break;
			case 7: 	retUnitNo = 1013; break;
			case 8: 	retUnitNo = 1016; break;
			case 9: 	retUnitNo = 1022; break;
			case 3: 	retUnitNo = 14; break;
			case 10: 	retUnitNo = 3; break;
			case 1: 	retUnitNo = 1; break;
			case 5: 	retUnitNo = 17; break;
			case 11: 	retUnitNo = 9; break;
			case 12: 	retUnitNo = 13; break;
			case 13: 	retUnitNo = 15; break;
			case 14:	retUnitNo = 5; break;
			case 15:	retUnitNo = 12; break;
			case 16:	retUnitNo = 11; break;
			case 17:	retUnitNo = 18; break;
			case 18: 	retUnitNo = 1019; break;
		}
		
		return retUnitNo;
	}
  	
	private IEnumerator DestoryUIWait()
	{
		yield return new WaitForSeconds(0.1f);
		
		DestoryUI();
	}

	private void DestoryUI()
	{
		// Game over and clear screens keep the input blocks and hidden guides so the result screen
		// stays as is.
		if (StageManager.Instance.ActiveFsmStateName.Equals("Stage Start Event")
			|| StageManager.Instance.ActiveFsmStateName.Equals("Wave Start Event"))
		{
			GameManager.instance.EnableMapScroll = true;

			StageManager.Instance.EnableStagePopupBlock = false;

			StageManager.Instance.EnableInGameUIBlock = false;

			//배틀 가이드 및 배틀 시작, 클리어 오버시에만
			foreach(GameObject obj in m_guideObjs)
			{
				obj.GetComponent<MeshRenderer>().enabled = true;
			}					
		} 
		else if (StageManager.Instance.ActiveFsmStateName.Equals("Game Over Event")
			|| StageManager.Instance.ActiveFsmStateName.Equals("Game Clear Event"))
		{
			// 도전 취소 시 화면 유지
		} 
		
		Destroy(this.gameObject);
	}
	
	public void ShowBackImage()
	{
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().SetAlpha(1.0f);
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().FadeShow();
	}
	
	public void HideBackImage()
	{
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().FadeHide();
	}
}
