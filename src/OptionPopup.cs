/*
 * Runs the in-game settings popup. Show copies the BGM, effect and vibration flags from
 * SoundManager into the toggles, shows or hides exit and retry by ViewMode, and in stage mode
 * pauses play and blocks stage input before bringing the panel in. Toggle changes write straight
 * back to SoundManager, and the language button switches language and refreshes any title or stage
 * menus it finds by name. Closing by button or Escape waits briefly in real time, then starts the
 * "Dismiss Back" transition, and DismissEnd returns the object to the pool. Retry and exit despawn
 * at once and load another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OptionPopup : MonoBehaviour {

	// bgm
	public UIStateToggleBtn bgmBtn;
	// sound
	public UIStateToggleBtn soundBtn;
	// vibrate
	public UIStateToggleBtn vibrateBtn;
	// retry button
	public UIButton retryButton;
	// exit button
	public UIButton exitButton;
	// close button
	public UIButton closeButton;
	// change button
	public UIButton changeButton;
	// change text(스프라이트 텍스트로 넣음)
	public SpriteText language;
	// 개발툴용
	public GameObject developmentPanel;	// development panel오브젝트
	/// <summary>
	/// Holds the single copy spawned from developmentPanel; StartDevelopment checks it, so a second
	/// copy is not created while this one exists.
	/// </summary>
	private GameObject developmentPopup;	// 개발툴 열기버튼/팝업이 같이 구성되어있어, 개별 호출을 위해 하나 더 만듬.
	/// <summary>
	/// Compared against OptionPopupViewMode.TITLE and .STAGE; set it through ViewMode before Show,
	/// because Show and DestoryUI both branch on it.
	/// </summary>
	private int viewMode; // OptionButton클릭타입 0:title 1:그외에

	public int ViewMode{
		get{ return viewMode;}
		set{viewMode = value;}
	}

	void Start()
	{
		// event listener on/off
		bgmBtn.AddValueChangedDelegate(ValueChangeDelegate);
		soundBtn.AddValueChangedDelegate(ValueChangeDelegate);
		vibrateBtn.AddValueChangedDelegate(ValueChangeDelegate);

		// button input
		closeButton.AddInputDelegate(CloseButtonInputDelegate);
		exitButton.AddInputDelegate(ExitButtonInputDelegate);
		retryButton.AddInputDelegate(RetryButtonInputDelegate);
		// change button
		changeButton.AddInputDelegate(ChangeButtonInputDelegate);

		// ui panel dismiss end
		// The panel despawns itself only when the "Dismiss Back" transition ends, so
		// DestoryUI(true) must keep starting that same transition name.
		GetComponent<UIPanelBase>().GetTransition("Dismiss Back").AddTransitionEndDelegate(DismissEnd);

		// Loads the language label once at start; the change button calls the same method again
		// after each switch.
		SetLanguageText();

		// 개발툴        
		StartDevelopment();
	}

    void SetLanguageText()
    {
        // Refreshes the font component first when one is present, then puts UI text 103 on the
        // label and calls the data manager's save method.
        AutoSelectFont autoSelectFont = language.GetComponent<AutoSelectFont>();
        if (autoSelectFont)
            autoSelectFont.SetText();

		language.Text = DataManager.Instance.GetUITextData(103).Text;
		DataManager.Instance.SaveSingleValue2();
    }

	// 개발툴(디버그 일때만 나타나게)
	private void StartDevelopment()
	{
    	// Runs only in debug builds with a panel assigned and no copy yet, so repeated calls add
    	// nothing.
    	if (Debug.isDebugBuild && developmentPanel != null && !developmentPopup)
    	{
	       developmentPopup = GameObject.Instantiate(developmentPanel) as GameObject;
	       developmentPopup.transform.parent = transform;
	       // The position is local because the copy is parented to this popup first, so it moves
	       // with the popup.
	       developmentPopup.transform.localPosition = new Vector3(430, 0,-110);
    	}
	}

	void Update()
	{
		// Escape closes the popup the same way as the close button, through the short real-time
		// delay.
		if( Input.GetKeyDown( KeyCode.Escape ) )
			StartCoroutine(DestoryUI(0.1f));
	}
	
	public void Show()
	{
		// Stage mode stops map scrolling and pauses the stage for the time being; DestoryUI undoes
		// both only when no other stage popup is open.
		if(ViewMode == OptionPopupViewMode.STAGE) // strage option 이라면 스테이지 셋팅
        {
			// 스크롤 금지
			GameManager.instance.EnableMapScroll = false;
			// pause temp
			StageManager.Instance.GamePauseTemp();
		}
		
		// exit retry button
		if(ViewMode == OptionPopupViewMode.TITLE){
			// There is nothing to retry or leave from the title, so both buttons are hidden there;
			// every other mode shows them.
			exitButton.Hide(true);
			retryButton.Hide(true);
		}else{
			exitButton.Hide(false);
			retryButton.Hide(false);
		}
        
		// Set in every mode when a StageManager exists, but only stage mode clears these flags
		// again in DestoryUI.
		if (StageManager.Instance != null)
		{
			StageManager.Instance.EnableStagePopupBlock = true;
			StageManager.Instance.EnableInGameUIBlock = true;
		}

        // state bgm sound
        if (SoundManager.Instance.IsPlayBgm)
        	bgmBtn.SetToggleState("On");
        else
			bgmBtn.SetToggleState("Off");

        // Each time the popup opens, the toggles are set from the current SoundManager flags, so
        // they match settings changed elsewhere.
        if (SoundManager.Instance.IsPlayEffect)
			soundBtn.SetToggleState("On");
		else
			soundBtn.SetToggleState("Off");
		
		if (SoundManager.Instance.IsVibrate)
			vibrateBtn.SetToggleState("On");
		else
			vibrateBtn.SetToggleState("Off"); 

		// ui animation start
		GetComponent<UIPanelBase>().BringIn();
	}

	void RetryButtonInputDelegate(ref POINTER_INFO ptr)
	{
        // Only a tap with at most one touch counts, as in the other button handlers.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if( Input.touchCount > 1 )
				return;
			
			// picking up flag init
			GameManager.instance.PopupObject = null;
			// Despawned at once, without the dismiss transition, because the stage scene is loaded
			// right after.
			SmartPool.Despawn(gameObject);
			// gold stage temp data init
			GameManager.instance.ClearGoldStage();
			// reload
			GameManager.instance.DoSceneLoadStage();
		}
	}
	
	void ExitButtonInputDelegate(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if( Input.touchCount > 1 )
				return;
			
			// picking up flag init
			GameManager.instance.PopupObject = null;
			SmartPool.Despawn(gameObject);
			// move stage scene
			if(GameManager.instance.GameMode !=  ModeType.WORLD_RANK )
        	    GameManager.instance.DoSceneLoad("stage_select");
        	else
        	    GameManager.instance.DoSceneLoad("stage_select_world_rank");
		}
	}

	void CloseButtonInputDelegate(ref POINTER_INFO ptr)
	{
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if( Input.touchCount > 1 )
				return;

			StartCoroutine(DestoryUI(0.1f));
		}
	}

	void ChangeButtonInputDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if( Input.touchCount > 1 )
				return;

			// This result only gates the bottom menu refresh; the title and top menus are
			// refreshed whenever they are found.
			bool IsLanguageChange = GameManager.instance.ChangeLanguage();
        	SetLanguageText();

			// title menu
			GameObject menuObject = GameObject.Find("Menu Buttons");
			if (menuObject != null) {
				TitleMenu titleMenu = menuObject.GetComponent<TitleMenu>();
				if (titleMenu != null)
					titleMenu.OnChangingLanguage();
			}
	
			// 스테이지 탑
			// stage top menu 
			menuObject = GameObject.Find("status_bar");
			if (menuObject != null) {
				StageTopMenu stageTopMenu = menuObject.GetComponent<StageTopMenu>();
				if (stageTopMenu != null)
					stageTopMenu.OnChangingLanguage();
			}

			// stage bottom button
			menuObject = GameObject.Find("BottomMenu");
			if (menuObject != null) {
				StageBottomMenu stageBottomMenu = menuObject.GetComponent<StageBottomMenu>();
				if (stageBottomMenu != null && IsLanguageChange == true)
					stageBottomMenu.OnChangingLanguage();
			}
		}
    }
    
	void ValueChangeDelegate(IUIObject obj)
	{
        // 디테일버튼
       	if (obj == bgmBtn)
		{ 
        	// Only the exact states "On" and "Off" change a setting; any other state name leaves
        	// the flag as it was.
        	if (bgmBtn.StateName.Equals("Off"))
			{
				SoundManager.Instance.IsPlayBgm = false;
			}
			else if (bgmBtn.StateName.Equals("On"))
			{
				SoundManager.Instance.IsPlayBgm = true;
			}
		}
		else if (obj == soundBtn)
		{
			// The sound toggle drives effects and voice together.
			if (soundBtn.StateName.Equals("Off"))
			{
				SoundManager.Instance.IsPlayEffect = false;
				SoundManager.Instance.IsPlayVoice = false;
			}
			else if (soundBtn.StateName.Equals("On"))
			{
				SoundManager.Instance.IsPlayEffect = true;
				SoundManager.Instance.IsPlayVoice = true;
			}
		}
		else if (obj == vibrateBtn)
		{
			if (vibrateBtn.StateName.Equals("Off"))
			{
				SoundManager.Instance.IsVibrate = false;
			}
			else if (vibrateBtn.StateName.Equals("On"))
			{
				SoundManager.Instance.IsVibrate = true;
			}
		}
	}
    
	IEnumerator DestoryUI(float delayTime)
	{
		// Uses real time instead of scaled time, so the delay still ends when the time scale is
		// zero. For example, called at 12.0 s with 0.1, it yields each frame until 12.1 s.
		float intervalTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < intervalTime)
		{
			yield return null;
		}
		// Always takes the animated path; the despawn then waits for DismissEnd.
		DestoryUI(true);
	}

	void DestoryUI(bool bTrasition)
	{
		// ui end
		if (bTrasition) {
			GetComponent<UIPanelBase>().StartTransition("Dismiss Back");
		} else {
			GameManager.instance.PopupObject = null;
			SmartPool.Despawn(gameObject);
		}

		// Resumes only when no unit, hero or result popup remains, so closing the options over one
		// of those keeps the stage paused and blocked. This runs as soon as the transition starts,
		// not when it ends.
		if (ViewMode == OptionPopupViewMode.STAGE && DoStagePopupExist() == false) {
			GameManager.instance.EnableMapScroll = true;
			// resume temp
			StageManager.Instance.GameResumeTemp();

			StageManager.Instance.EnableStagePopupBlock = false;
			StageManager.Instance.EnableInGameUIBlock = false;
		}
	}
    
	bool DoStagePopupExist()
	{
		// FindObjectOfType only finds active objects, so an inactive pooled popup does not count.
		if (GameObject.FindObjectOfType(typeof(UnitInfoPopup)) != null)
			return true;

		if (GameObject.FindObjectOfType(typeof(HeroUnitInfoPopup)) != null)
			return true;

		if (GameObject.FindObjectOfType(typeof(ResultPopup)) != null)
			return true;

		return false;
	}

	void DismissEnd(EZTransition transition)
	{
        // Ignores a null transition; otherwise it clears the popup reference and returns this
        // object to the pool.
        if (transition != null)
		{
			// picking up flag init
			GameManager.instance.PopupObject = null;
			SmartPool.Despawn(gameObject);
		}
	}
}
