/*
 * Shows a sequence of scripted dialogue events from StageManager's current event list, one per
 * tap, each with a speaker illustration, name and text, and grants the reward tied to each event.
 * Awake checks the first event's reward and, if it is already held, finishes at once without
 * showing anything. Otherwise Start pauses the game, blocks other stage UI, disables map scroll
 * and hides the tagged guide renderers. Each tap on the next button advances m_currentEventCount
 * and calls GameEventProc. After the last event, EventFinish restores the UI through DestoryUI
 * and, based on the stage FSM state name, resumes the wave, reports game over or finishes the
 * stage.
 */
using UnityEngine;
using System.Collections;

public class GameEventPopup : MonoBehaviour
{
	public UIButton		m_nextButton;
	/// <summary>
	/// Number of entries in m_eventDataList, read once in Awake; the list is not re-read
	/// afterwards.
	/// </summary>
	private int			m_totalEventCount;
	/// <summary>
	/// Index of the event currently on screen; starts at 0 and is advanced only by
	/// nextButtonDelegate.
	/// </summary>
	private int			m_currentEventCount;
	public SpriteText	m_nameText;
	public SpriteText	m_eventText;

	private GameEventDataList m_eventDataList;

	/// <summary>
	/// Illustration of the current speaker, destroyed and recreated for every event that is
	/// displayed.
	/// </summary>
	private GameObject m_unitImageObject;


	// 배틀 가이드 및 배틀 시작, 클리어 오버시에만 
	private GameObject [] m_guideObjs;

	public GameEventPopup()
	{
    }
	
	/// <summary>
	/// Runs before Start. When the first event's reward is already held, the popup is ended through
	/// EventFinish(true) before Start can block UI or pause the game, and the button never gets its
	/// delegate. Awake reads index 0, so it expects the list to hold at least one event.
	/// </summary>
	void Awake()
	{
		m_eventDataList = StageManager.Instance.CurrentGameEventDataList;
		
		m_totalEventCount = m_eventDataList.Count;
		
		m_currentEventCount = 0;
		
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
		// These blocks and the disabled map scroll are undone only in DestoryUI, and only for
		// stage-start and wave-start events.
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
		
		// The first event's reward cannot be held here, since Awake would have finished otherwise,
		// so this event is always displayed and granted.
		GameEventProc(m_eventDataList[0]);

		// Pausing is paired with GameResume in EventFinish for start and wave-start events; the
		// game-over and clear paths do not resume.
		StageManager.Instance.GamePause();
	}
    
	/// <summary>
	/// Displays one event and grants its reward. If the reward is already held and the index is
	/// still inside the list, it returns early. The previous speaker and text then stay on screen
	/// and no reward is given, so the player taps once more to move on.
	/// </summary>
	private void GameEventProc(GameEventData data)
	{		
		if(CheckReward(data.RewardNo) == true)
		{
			if(m_currentEventCount < m_totalEventCount)
				return;
				
			EventFinish(false);
			
		}
		
		// Only one illustration exists at a time. The old one is destroyed before the next is
		// created, and the new one is parented under the popup so it goes away with it.
		if (m_unitImageObject != null)
		{
			Destroy(m_unitImageObject);
		}
		
		m_unitImageObject = GUIResourceManager.Instance.CreateUnitIllust(ConvertUnitNo(data.TalkUnitNo));
		// The null check lets an event without an illustration still show its name and text.
		if (m_unitImageObject != null)
		{
			m_unitImageObject.transform.parent = this.transform;
		}
		
		m_nameText.Text = GetUnitName(data.TalkUnitNo);
		m_eventText.Text = data.Text;
		
		// Granting after display means a later event with the same reward type in this list hits
		// the early return above.
		RewardEvent(data.RewardNo);
	}
	
	/// <summary>
	/// Reports whether the reward behind an event type has already been granted, by reading the
	/// matching GameManager flag or unlock lookup. Any type without a case, THEME4_UNLOCK among
	/// them, returns false, so its event is always shown and RewardEvent runs for it each time.
	/// </summary>
	private bool CheckReward(int type)
	{
		switch(type)
		{
			case EventRewardType_.HARD_MODE_UNLOCK:	return GameManager.instance.UnlockHardMode;
			case EventRewardType_.HERO_SPECIAL_SKILL_UNLOCK:	return GameManager.instance.UnlockHeroSpecialSkill;
			case EventRewardType_.NEW_HERO_1_UNLOCK:	return GameManager.instance.SearchUnlockHero(UnitType_.Witch);
			case EventRewardType_.NEW_HERO_2_UNLOCK:	return GameManager.instance.SearchUnlockHero(UnitType_.Assassin);
			case EventRewardType_.THEME2_UNLOCK:	return GameManager.instance.SearchUnlockTheme(ThemeType.Blanove);
			case EventRewardType_.THEME3_UNLOCK:	return GameManager.instance.SearchUnlockTheme(ThemeType.Hakron);
			case EventRewardType_.ENCHANT_STONE_1:	return GameManager.instance.TakeEnchantStone1;
			case EventRewardType_.ENCHANT_STONE_2:	return GameManager.instance.TakeEnchantStone2;
			case EventRewardType_.ENCHANT_STONE_3:	return GameManager.instance.TakeEnchantStone3;	
			case EventRewardType_.TAKE_GOLD_3000:	return GameManager.instance.TakeGold3000;	
			
			case EventRewardType_.WARRIOR_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Warroir);
			case EventRewardType_.DUALSHOOTER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.DualShooter);
			case EventRewardType_.MAGICIAN_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Magician);
			case EventRewardType_.LANCER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Lancer);
			case EventRewardType_.MARKER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Marker);
			case EventRewardType_.WIZARD_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Wizard);
			case EventRewardType_.SWORDMASTER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.SwordMaster);
			case EventRewardType_.WILDSHOOTER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.WildShooter);
			case EventRewardType_.SORCERER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Sorcerer);
			case EventRewardType_.LANCEMASTER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.LanceMaster);
			case EventRewardType_.SNIPER_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Sniper);
			case EventRewardType_.SAGE_UNLOCK:	return GameManager.instance.SearchUnlockUnit(UnitType_.Sage);
		}
	
		return false;
	}
	
	/// <summary>
	/// Grants the reward for an event type by setting the same flag or unlock that CheckReward
	/// reads, which makes later events of that type skip. Types with no case grant nothing.
	/// </summary>
	private void RewardEvent(int type)
	{
		switch(type)
		{
			case EventRewardType_.HARD_MODE_UNLOCK:
				GameManager.instance.UnlockHardMode = true;
				break;
			case EventRewardType_.HERO_SPECIAL_SKILL_UNLOCK:
				GameManager.instance.UnlockHeroSpecialSkill = true;
				break;
			case EventRewardType_.NEW_HERO_1_UNLOCK:
				GameManager.instance.SetUnlockHero(UnitType_.Witch);
				break;
			case EventRewardType_.NEW_HERO_2_UNLOCK:
				GameManager.instance.SetUnlockHero(UnitType_.Assassin);
				break;
			case EventRewardType_.THEME2_UNLOCK:
				GameManager.instance.SetUnlockTheme(ThemeType.Blanove);
				break;
			case EventRewardType_.THEME3_UNLOCK:
				GameManager.instance.SetUnlockTheme(ThemeType.Hakron);
				break;
			case EventRewardType_.THEME4_UNLOCK:
				GameManager.instance.SetUnlockTheme(4);
				break;
			case EventRewardType_.ENCHANT_STONE_1:
				GameManager.instance.TakeEnchantStone1 = true;
				break;
			case EventRewardType_.ENCHANT_STONE_2:
				GameManager.instance.TakeEnchantStone2 = true;
				break;	
			case EventRewardType_.ENCHANT_STONE_3:
				GameManager.instance.TakeEnchantStone3 = true;
				break;	
			// The flag is set together with the gold, so CheckReward reports TAKE_GOLD_3000 as
			// held and a later event does not add the 3000 again.
			case EventRewardType_.TAKE_GOLD_3000:
				GameManager.instance.TakeGold3000 = true;
				GameManager.instance.TotalGold += 3000;
				break;						
		
			case EventRewardType_.WARRIOR_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Warroir);
				break;
			case EventRewardType_.DUALSHOOTER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.DualShooter);
				break;
			case EventRewardType_.MAGICIAN_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Magician);
				break;
			case EventRewardType_.LANCER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Lancer);
				break;
			case EventRewardType_.MARKER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Marker);
				break;
			case EventRewardType_.WIZARD_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Wizard);
				break;	
			case EventRewardType_.SWORDMASTER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.SwordMaster);
				break;
			case EventRewardType_.WILDSHOOTER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.WildShooter);
				break;
			case EventRewardType_.SORCERER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Sorcerer);
				break;
			case EventRewardType_.LANCEMASTER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.LanceMaster);
				break;
			case EventRewardType_.SNIPER_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Sniper);
				break;
			case EventRewardType_.SAGE_UNLOCK:
				GameManager.instance.SetUnlockUnit(UnitType_.Sage);
				break;						
		}
	}
	
	/// <summary>
	/// Ends the popup. With bfast true it is destroyed at once; Awake uses this before Start has
	/// blocked anything, so there is nothing to restore. Otherwise DestoryUI restores input and
	/// renderers for start events before destroying. Unity defers Destroy to the end of the frame,
	/// so the state handling below still runs.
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
		// The FSM state name picks the follow-up. Stage-start and wave-start events resume the
		// paused game and begin the wave, game over and clear hand on to their stage handlers, and
		// any other state only gets the bottom menu back.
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
	
	/// <summary>
	/// Handles taps on the next button; taps made with more than one finger are ignored. With three
	/// events, the taps move the index 0→1→2 and show events 1 and 2. The third tap makes it 3,
	/// which equals the count and finishes the popup.
	/// </summary>
	private void nextButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1)
				return;
				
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
	
	/// <summary>
	/// Resolves a speaker's display name. Hero speakers are looked up as units by their converted
	/// type. Monster speakers (ENT, IFRIT, Lichking, Frieze) are looked up as monsters after
	/// subtracting 1000 from the converted number, so a converted 1005 reads monster 5. NPC gives
	/// the literal "NPC" and unknown codes give "...".
	/// </summary>
	private string GetUnitName(int unitNo)
	{
		string retName = null;

		switch(unitNo)
		{
			case EventTalkUnit_.Archer: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.Assassin: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.Defender: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.ENT: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case EventTalkUnit_.IFRIT: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case EventTalkUnit_.Lichking: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case EventTalkUnit_.Magician: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.NPC: 
				retName = "NPC";
				break;
			case EventTalkUnit_.Soldier: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.Witch: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;	
			case EventTalkUnit_.Summoner: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.Frieze: 
				retName = DataManager.Instance.GetMonsterData(ConvertUnitNo(unitNo) - 1000).Name;
				break;
			case EventTalkUnit_.DUALSHOOTER: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.SAGE: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.SORCERER: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.SWORDMASTER: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.WIZARD: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			case EventTalkUnit_.MAGE: 
				retName = DataManager.Instance.GetUnitData(ConvertUnitNo(unitNo)).Name;
				break;
			default:
				retName = "...";
				break;
		}
		
		return retName;
	}
	
	/// <summary>
	/// Maps an event speaker code to the unit type number used for illustrations and data lookups;
	/// codes without a case give 0.
	/// </summary>
	private int ConvertUnitNo(int unitNo)
	{
		int retUnitNo = 0;
		
		switch(unitNo)
		{
			case EventTalkUnit_.Archer: 	retUnitNo = UnitType_.Archer; break;
			case EventTalkUnit_.Assassin: 	retUnitNo = UnitType_.Assassin; break;
			case EventTalkUnit_.Defender: 	retUnitNo = UnitType_.Defender; break;
			case EventTalkUnit_.ENT: 	retUnitNo = UnitType_.Ent; break;
			case EventTalkUnit_.IFRIT: 	retUnitNo = UnitType_.Ifrit; break;
			case EventTalkUnit_.Lichking: 	retUnitNo = UnitType_.Lichking; break;
			case EventTalkUnit_.Magician: 	retUnitNo = UnitType_.Magician; break;
			case EventTalkUnit_.NPC: 	retUnitNo = 3; break;
			case EventTalkUnit_.Soldier: 	retUnitNo = UnitType_.Soldier; break;
			case EventTalkUnit_.Witch: 	retUnitNo = UnitType_.Witch; break;
			case EventTalkUnit_.DUALSHOOTER: 	retUnitNo = UnitType_.DualShooter; break;
			case EventTalkUnit_.SAGE: 	retUnitNo = UnitType_.Sage; break;
			case EventTalkUnit_.SORCERER: 	retUnitNo = UnitType_.Sorcerer; break;
			case EventTalkUnit_.SWORDMASTER:	retUnitNo = UnitType_.SwordMaster; break;
			case EventTalkUnit_.WIZARD:	retUnitNo = UnitType_.Wizard; break;
			case EventTalkUnit_.MAGE:	retUnitNo = UnitType_.Mage; break;
			case EventTalkUnit_.Summoner:	retUnitNo = UnitType_.Summoner; break;
			case EventTalkUnit_.Frieze: 	retUnitNo = UnitType_.Frieze; break;
		}
		
		return retUnitNo;
	}
  	
	/// <summary>
	/// Coroutine form of DestoryUI that first waits 0.1 seconds of scaled game time.
	/// </summary>
	private IEnumerator DestoryUIWait()
	{
		yield return new WaitForSeconds(0.1f);
		
		DestoryUI();
	}

	/// <summary>
	/// Undoes what Start set up, but only when the event ran at stage or wave start. Map scroll
	/// comes back, the popup and in-game UI blocks are lifted, and the guide renderers hidden in
	/// Start are shown again. It relies on m_guideObjs having been filled in Start. The popup
	/// object is destroyed in every case.
	/// </summary>
	private void DestoryUI()
	{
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
	
	/// <summary>
	/// Looks up the black fade object by name on each call, forces it fully opaque and starts its
	/// show fade; it expects that object to exist in the scene.
	/// </summary>
	public void ShowBackImage()
	{
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().SetAlpha(1.0f);
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().FadeShow();
	}
	
	public void HideBackImage()
	{
		// Starts the hide fade of the same black overlay.
		GameObject.Find("FadeInOut@Black").GetComponent<FadeInOut>().FadeHide();
	}
}
