using UnityEngine;

/// <summary>
/// Controller of the stage select menu ("Menu UI Controller"). ScrollController keeps the stage the
/// list rests on in GameManager.StageNo and enables the start button for reachable stages; start
/// enters that stage through the loading screen, back returns to the previous scene. A player who
/// has not answered the review invitation yet (or chose later) is invited again.
/// </summary>
public class StageSelect : MonoBehaviour {

	public UIButton m_startButton;
	public UIButton m_backButton;

	void Start()
	{
		m_startButton.AddInputDelegate(StartButtonDelegate);
		m_backButton.AddInputDelegate(BackButtonDelegate);

		ReviewAcceptState_Enum state = GameManager.instance.ReviewAcceptState;
		if (state == ReviewAcceptState_Enum.NONE || state == ReviewAcceptState_Enum.LATER)
		{
			Instantiate(Resources.Load("UI/ReviewEventPopup"));
		}
	}

	void StartButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			// 로딩 화면은 한 번만
			m_startButton.controlIsEnabled = false;
			GameManager.instance.DoSceneLoadStage();
		}
	}

	void BackButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			GameManager.instance.DoSceneBack();
		}
	}
}
