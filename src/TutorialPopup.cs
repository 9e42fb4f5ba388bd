/*
 * Shows one tutorial message with a close button. Closing destroys the popup and advances the
 * tutorial's CLOSE_UI step, unless the tutorial blocks that step or several touches are down.
 */
using System;
using UnityEngine;

public class TutorialPopup:MonoBehaviour
{
	public UIButton m_closeBtn;
	public SpriteText m_text;
	/// <summary>
	/// Setting the text also applies the language's line spacing: 0.5 for English and 1 otherwise.
	/// </summary>
	public String PopupText
	{
		set{
			m_text.Text = value;
			OnChangingLanguage();
		}
	}
	
	public void OnChangingLanguage()
	{
		if(GameManager.instance.isEnglish()) {
			m_text.lineSpacing = 0.5f;
		} else {
			m_text.lineSpacing = 1f;
		}
	}
	
	void Start()
	{
		
	
		m_closeBtn.AddInputDelegate(this.closeBtnDelegate);
	}
	
	void Update()
	{
		
	}

	public void HideCloseButton(bool hide)
	{
		m_closeBtn.Hide(hide);
	}
	
	void closeBtnDelegate(ref POINTER_INFO ptr) 
	{
		
		//popup close
		//next state
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if(Input.touchCount > 1){
				return;	
			}
			if(TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.CLOSE_UI))
			{
				return;
			}
			Destroy(gameObject);	
			TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.CLOSE_UI);
		}
	}
	
}
