/*
 * Builds the end-of-stage result popup. A caller sets ShowMode and calls Show, which passes a
 * medal prefab name to InitPopup. InitPopup places the medal, wires the upgrade and shop buttons,
 * either queues the upgrade balloon or adds a next-stage button, and shows one of eight character
 * images picked at random. Show then freezes game time, writes StageManager's totals, and raises
 * three flags that DestoryUI lowers after a button tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


public class ResultPopup:MonoBehaviour
{
	StageManager m_stageManager;
	SoundManager m_soundManager;
	public UIButton retryButton;
	public UIButton backMenuButton;
	UIButton m_nextStageButton;
	public GameObject m_upgradeBalloon;
	public UIButton m_upgradeButton;
	public UIButton m_shopButton;
	List<int> m_itemNoList = new List<int>();
	public Transform m_charImageFocus;
	public SpriteText m_charName;
	public SpriteText m_charText;
	int m_itemNo;
	
	public SpriteText soulText;
	public SpriteText manaText;
	public SpriteText timeText;
	public SpriteText totalScoreText;
	public SpriteText goldText;
	GameObject m_medal;
	GameObject m_background;
	
	
	/// <summary>
	/// Show reads this to pick the medal, so set it before calling Show. A value that matches none
	/// of the five ResultPopupShowMode cases skips InitPopup, so the stats still appear but no
	/// medal, character or extra buttons are set up.
	/// </summary>
	int m_showMode;
	
	public int ShowMode
	{
		get{return m_showMode;}
		set{m_showMode = value;}
	}
	
	/// <summary>
	/// Retry and back are wired once at load. The upgrade, shop and next-stage handlers are added
	/// later by InitPopup, once the result is known.
	/// </summary>
	void Awake()
	{
		m_stageManager = StageManager.Instance;
		this.retryButton.AddInputDelegate(this.RetryButtonInputDelegate);
		this.backMenuButton.AddInputDelegate(this.BackMenuButtonInputDelegate);
		
	} 
	
	/// <summary>
	/// Enables the next-stage button only when stage StageNo+1 has data with a theme above zero and
	/// that theme is unlocked. For example, StageNo 5 with stage 6 in unlocked theme 2 enables it,
	/// while missing stage 6 data leaves themeNo at 0 and disables it. NextStageButtonInputDelegate
	/// depends on this, since it reads that stage's data directly.
	/// </summary>
	void NextStageButtonsIsEnabled()
	{
		StageData stageData = DataManager.Instance.GetStageData(GameManager.instance.StageNo+1);
		int themeNo = 0;
		if(stageData != null){
			themeNo = stageData.ThemeNo;	
		}
		
		if(themeNo > 0){
			if(GameManager.instance.SearchUnlockTheme(themeNo)){
				m_nextStageButton.controlIsEnabled = true;	
			}else{
				m_nextStageButton.controlIsEnabled = false;	
			}
			
		}else{
			m_nextStageButton.controlIsEnabled = false;
		}
		
	}
	
	
    /// <summary>
    /// InitPopup sets this for a fail medal or GameMode 2. It is paired with upgradeBalloonOnce so
    /// the balloon is set up on only one Update.
    /// </summary>
    bool upgradeBalloonEnable = false;
    bool upgradeBalloonOnce = false;
	/// <summary>
	/// Update still runs while Show holds timeScale at 0, so the balloon appears on the first frame
	/// after InitPopup sets the flag. The once flag stops it from repeating.
	/// </summary>
	void Update()
	{
        if (upgradeBalloonEnable && upgradeBalloonOnce == false)
        {
            upgradeBalloonOnce = true;
			InitUpgradeBalloon();

        }
	}
	
	void InitUpgradeBalloon()
	{
        m_upgradeBalloon.SetActiveRecursively(true);
        m_upgradeBalloon.transform.FindChild("text").GetComponent<SpriteText>().Text = DataManager.Instance.GetUITextData(33).Text;
	}
	/// <summary>
	/// Expects the medal prefab name from Show, and sets m_soundManager for MedalTrans. Each call
	/// appends eight list entries and registers the upgrade and shop handlers again, so one Show
	/// per popup is assumed.
	/// </summary>
	void InitPopup(string medalName)
	{
		m_soundManager = SoundManager.Instance;
		Transform medalPos = this.transform.FindChild("Medal").transform;
		Vector3 medalWorldPos = new Vector3(medalPos.position.x,medalPos.position.y,this.transform.position.z-1.0f);
		m_medal = GUIResourceManager.Instance.CreateObject(medalName, medalWorldPos);
		m_medal.transform.parent = medalPos;
	
		this.m_upgradeButton.AddInputDelegate(this.UpgradeButtonInputDelegate);
		this.m_shopButton.AddInputDelegate(this.ShopButtonInputDelegate);
		
		
        // A fail medal or GameMode 2 leaves m_nextStageButton null and queues the balloon. Other
        // results hide the balloon and add a next-stage button under the Buttons child.
        if (medalName.Equals("MedalFail"))
        {
            upgradeBalloonEnable = true;
        }
		else if(GameManager.instance.GameMode != 2)
		{
            m_upgradeBalloon.SetActiveRecursively(false);
			
			m_nextStageButton = GUIResourceManager.Instance.CreateObject("NextStage button").GetComponent<UIButton>();
			m_nextStageButton.transform.parent = this.transform.FindChild("Buttons").transform;
			m_nextStageButton.transform.localPosition = new Vector3(m_nextStageButton.transform.localPosition.x, m_nextStageButton.transform.localPosition.y, -1);
			m_nextStageButton.AddInputDelegate(this.NextStageButtonInputDelegate);
			
			NextStageButtonsIsEnabled();
		}else
		{
            upgradeBalloonEnable = true;
		}
		
		
		
		m_itemNoList.Add(ItemNumber.Witch);
		m_itemNoList.Add(ItemNumber.Assassin);
		m_itemNoList.Add(ItemNumber.SwordMaster);
		m_itemNoList.Add(ItemNumber.LanceMaster);
		m_itemNoList.Add(ItemNumber.WildShooter);
		m_itemNoList.Add(ItemNumber.Sniper);
		m_itemNoList.Add(ItemNumber.Sorcerer);
		m_itemNoList.Add(ItemNumber.Sage);
		// Range(0,8) excludes 8, so it yields index 0 to 7, covering all eight entries; adding an
		// item number means widening this bound and adding a switch case, or charObject stays null.
		m_itemNo = m_itemNoList[UnityEngine.Random.Range(0,8)];
		GameObject charObject = null;
		switch(m_itemNo)
		{
		case ItemNumber.Witch:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/witch"));
			m_charName.Text = DataManager.Instance.GetUITextData(61).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(62).Text;
			
			break;
		case ItemNumber.Assassin:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/assassin"));
			m_charName.Text = DataManager.Instance.GetUITextData(64).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(65).Text;
			
			break;
		case ItemNumber.SwordMaster:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/swordmaster"));
			m_charName.Text = DataManager.Instance.GetUITextData(43).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(44).Text;
			
			break;
		case ItemNumber.LanceMaster:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/lancemaster"));
			m_charName.Text = DataManager.Instance.GetUITextData(46).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(47).Text;
			
			break;
		case ItemNumber.WildShooter:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/wildshooter"));
			m_charName.Text = DataManager.Instance.GetUITextData(49).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(50).Text;
			
			break;
		case ItemNumber.Sniper:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/sniper"));
			m_charName.Text = DataManager.Instance.GetUITextData(52).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(53).Text;
			
			break;
		case ItemNumber.Sorcerer:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/sorcerer"));
			m_charName.Text = DataManager.Instance.GetUITextData(55).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(56).Text;
			
			break;
		case ItemNumber.Sage:
			charObject = (GameObject)GameObject.Instantiate(Resources.Load("UI/common/CharacterImg/sage"));
			m_charName.Text = DataManager.Instance.GetUITextData(58).Text;
			m_charText.Text = DataManager.Instance.GetUITextData(59).Text;
			
			break;
		}
		
		// Parents the chosen image to the focus transform at its local origin and shrinks the
		// sprite to 0.8 scale.
		charObject.transform.parent = m_charImageFocus;
		charObject.transform.localPosition = new Vector3 (0-0, -0, 0);	
		charObject.GetComponent<tk2dSprite>().scale = new Vector3(0.8f,0.8f,0.8f);
	}
	
	public void Show()
	{
		
		switch(ShowMode)
		{
			case ResultPopupShowMode.FAIL : InitPopup("MedalFail");
			break;
			case ResultPopupShowMode.TIGHT : InitPopup("MedalTight");
			break;
				
			case ResultPopupShowMode.NOTBAD : InitPopup("MedalNotBad");
			break;
			case ResultPopupShowMode.NICE : InitPopup("MedalNice");
			break;
			case ResultPopupShowMode.PERFECT : InitPopup("MedalPerfect");
			break;
		}
		
		// Stops scaled-time gameplay while the popup is up.
		Time.timeScale = 0.0f;
		
		float playTime = StageManager.Instance.PlayTime;
		// Splits play seconds into whole minutes and seconds: 125.37 gives min 2, sec 5 and the
		// label 02:05.
		int min = (int)(playTime/60);
		int sec = (int)(playTime%60);
		int milisec = (int)((playTime*100)%100);
		string timeStr = string.Format("{0:D2}:{1:D2}",min,sec);
		
		this.soulText.Text = string.Format("{0}",System.Convert.ToInt32(StageManager.Instance.TotalTakeSoul));
		this.manaText.Text = string.Format("{0}",System.Convert.ToInt32(StageManager.Instance.TotalTakeMana));
		this.timeText.Text = timeStr;
		
		this.totalScoreText.Text = string.Format("{0}",System.Convert.ToString(StageManager.Instance.TotalScore));
		// The box bonus is appended only when positive: Gold 300 with BoxGold 50 shows 300 (+50),
		// while BoxGold 0 shows just 300.
		if(StageManager.Instance.BoxGold > 0)
		{
			this.goldText.Text = string.Format("{0}",(System.Convert.ToString(StageManager.Instance.Gold) + " (+" + System.Convert.ToString(StageManager.Instance.BoxGold) + ")" ));	
		}else
		{
			this.goldText.Text = string.Format("{0}",System.Convert.ToString(StageManager.Instance.Gold));	
		}
		
		GameManager.instance.EnableMapScroll = false;
		StageManager.Instance.EnableStagePopupBlock = true;
		StageManager.Instance.EnableInGameUIBlock = true;
		transform.gameObject.GetComponent<UIPanel>().BringIn();
		
		
	}
	/// <summary>
	/// Does nothing for a null transition. Otherwise it plays the result sound on the stage
	/// manager's audio source and brings in the medal panel that InitPopup created.
	/// </summary>
	public void MedalTrans(EZTransition trans)
	{
		if(trans != null)
		{
			m_soundManager.PlaySoundEffect(m_stageManager.audio, AudioClipIDs_.Result);
			this.m_medal.GetComponent<UIPanel>().BringIn();
		}
	}
	
	/// <summary>
	/// Like every tap handler here, this ignores taps made while more than one touch is down. It
	/// then starts the delayed teardown before asking GameManager for the next scene. Retry clears
	/// the stage's gold and reloads the same stage.
	/// </summary>
	void RetryButtonInputDelegate(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			if(Input.touchCount > 1){
				return;	
			}
			StartCoroutine(DestoryUIWait());
			GameManager.instance.ClearGoldStage();
			GameManager.instance.DoSceneLoadStage();
        }
	}
	
	void BackMenuButtonInputDelegate(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			if(Input.touchCount > 1){
				return;	
			}
			StartCoroutine(DestoryUIWait());
			if(GameManager.instance.GameMode != ModeType.WORLD_RANK)
				GameManager.instance.DoSceneLoad("stage_select");
			else
				GameManager.instance.DoSceneLoad("stage_select_world_rank");
        }
	}
	
	void UpgradeButtonInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1){
				return;	
			}
			StartCoroutine(DestoryUIWait());
			// Records the matching stage select scene on PrevSceneStack before loading upgrade.
			// The shop handler does the same.
			if(GameManager.instance.GameMode != ModeType.WORLD_RANK)
				GameManager.instance.PrevSceneStack.Push("stage_select");
			else
				GameManager.instance.PrevSceneStack.Push("stage_select_world_rank");
			GameManager.instance.DoSceneLoad("upgrade");
		}
	}
	void ShopButtonInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1){
				return;	
			}
			StartCoroutine(DestoryUIWait());
			if(GameManager.instance.GameMode != ModeType.WORLD_RANK)
				GameManager.instance.PrevSceneStack.Push("stage_select");
			else
				GameManager.instance.PrevSceneStack.Push("stage_select_world_rank");
			GameManager.instance.DoSceneLoad("shop");
		}
	}
	
	
	void NextStageButtonInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1){
				return;	
			}
			StartCoroutine(DestoryUIWait());
			// Advances StageNo and takes the theme from the new stage's data. This relies on
			// NextStageButtonsIsEnabled having enabled the button only when that data exists.
			GameManager.instance.StageNo++;
			GameManager.instance.Theme = DataManager.Instance.GetStageData(GameManager.instance.StageNo).ThemeNo;
			GameManager.instance.DoSceneLoadStage();
		}
	}
	
	IEnumerator DestoryUIWait()
	{
		
		yield return new WaitForSeconds(0.1f);
		
		DestoryUI();
		
	}
	void DestoryUI()
	{
		
		GameManager.instance.EnableMapScroll = true;
		StageManager.Instance.EnableStagePopupBlock = false;
		StageManager.Instance.EnableInGameUIBlock = false;
		Destroy(gameObject);	
	}
}
