/*
 * Runs the top bar of a stage: an options button, a guide line toggle, and a next-wave button in
 * English and Chinese copies, of which only one is active. Update enables the next-wave buttons
 * each frame only when the tutorial is cleared and MonsterManager reports a next wave; in GameMode
 * 2 it calls NextWaveProc itself instead. The guide toggle shows or hides the meshes of objects
 * tagged dispos_yes, collected in Start.
 */
using System;
using UnityEngine;
using EnumData;



public class StageTopMenu:MonoBehaviour
{
	public UIStateToggleBtn m_guideLineButton;
	public UIButton m_optionButton;
	public UIButton englishNextWaveButton;
	public UIButton chineseNextWaveButton;
	private GameObject[] m_guideObjs;
	
	
	
	void Awake()
	{
		m_optionButton.AddInputDelegate(this.OptionButtonDelegate);
		m_guideLineButton.AddValueChangedDelegate(this.ValueChangeDelegate);
		 
		englishNextWaveButton.AddInputDelegate(this.NextWaveBtnDelegate);
		chineseNextWaveButton.AddInputDelegate(this.NextWaveBtnDelegate);
		
		OnChangingLanguage();
	}
	
	public void OnChangingLanguage()
	{
		ChangeButton(englishNextWaveButton, chineseNextWaveButton);
	}
	
	void ChangeButton(UIButton englishButton, UIButton chineseButton) {
		if(GameManager.instance.isEnglish()) {
			chineseButton.gameObject.active = false;
			englishButton.gameObject.active = true;
		} else {
			englishButton.gameObject.active = false;
			chineseButton.gameObject.active = true;
		}
	}
	
	void Start()
	{
		m_guideObjs = GameObject.FindGameObjectsWithTag("dispos_yes");
		m_guideLineButton.SetToggleState("Show");
	}
	
	void Update()
	{
		
		if(GameManager.instance.TutorialCleared)
		{
			
			
			if(MonsterManager.Instance.IsNextWave() == true)
			{
				if( GameManager.instance.GameMode == 2){
				NextWaveProc();
				}else
				{
					englishNextWaveButton.controlIsEnabled = true;
					chineseNextWaveButton.controlIsEnabled = true;
				}
			}else{
				englishNextWaveButton.controlIsEnabled = false;
				chineseNextWaveButton.controlIsEnabled = false;
			}
			
		}else{
			englishNextWaveButton.controlIsEnabled = false;
			chineseNextWaveButton.controlIsEnabled = false;
		}
		
	}
	
	void OnDestroy()
	{
		m_guideObjs = null;
	
	}
	
	void OptionButtonDelegate(ref POINTER_INFO ptr)
	{
		
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
			if(Input.touchCount > 1){
				return;	
			}
			// Opens the options popup only when GameManager holds no popup object, so repeated
			// taps do not stack popups.
			if(GameManager.instance.PopupObject == null){
				GameManager.instance.PopupObject	= GUIResourceHelper.Instance.OptionPopup(new Vector3(0,0, -60),OptionPopupViewMode.STAGE).gameObject;
			}
		}
	
	}
	
	
	void NextWaveBtnDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1){
				return;	
			}
			
			NextWaveProc();
		}
	}
   	
	void NextWaveProc()
	{
		// Rechecks the tutorial, gate life above zero and next-wave availability before counting
		// the use and asking MonsterManager to check the wave. In GameMode 2, Update calls this on
		// every frame that IsNextWave is true.
		if(
		GameManager.instance.TutorialCleared == true
		&& StageManager.Instance.CurrentGateLife > 0
		&& MonsterManager.Instance.IsNextWave()
		)
		{
			GameManager.instance.NextWaveFunctionUseCount++;
			MonsterManager.Instance.CheckWaveFinished();
		}
	}
	void ValueChangeDelegate(IUIObject obj)  
	{	
		
		// The guide toggle is ignored while the tutorial disables the GUIDE_LINE step.
		if(TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.GUIDE_LINE))
		{
			return;
		}	
		
		if(obj == m_guideLineButton)
		{
			if(m_guideLineButton.StateName.Equals("Hide"))
			{
				foreach(GameObject guideObj in m_guideObjs)
				{
					guideObj.GetComponent<MeshRenderer>().enabled = false;
				}
			}else if(m_guideLineButton.StateName.Equals("Show"))
			{
				foreach(GameObject guideObj in m_guideObjs)
				{
					guideObj.GetComponent<MeshRenderer>().enabled = true;
				}
			}
		}
	
	}
	
	
}
