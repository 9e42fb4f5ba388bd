/*
 * A debug-only cheat panel whose buttons change player progress directly through the GameManager
 * singleton. Start attaches a tap handler to each button only when Debug.isDebugBuild is true. In
 * release builds no handler is attached, so the buttons do nothing. The handlers add gold or SSEN,
 * finish the running stage, give stages 1 to 55 a score of at least 100 and unlock themes, mark
 * the tutorial cleared, or set the review state. Only the gold, SSEN and tutorial handlers call
 * DataManager.SaveGameData; the others change state without saving here.
 */
using UnityEngine;

public class DevelopmentPopup : MonoBehaviour 
{
	public UIButton		addMoneyButton;
	public UIButton		addSsenButton;
	public UIButton		openNextStageButton;
	public UIButton		openAllChapterButton;	
	public UIButton		clearTutorialButton;	
	public UIButton		openReviewPopupButton;	

	// Use this for initialization
	void Start () 
	{
		if (Debug.isDebugBuild == true)
		{
			initCheat ();

			addMoneyButton.AddInputDelegate(addMoneyButtonDelegate);
			addSsenButton.AddInputDelegate(addSsenButtonDelegate);
			openNextStageButton.AddInputDelegate(openNextStageButtonDelegate);
			openAllChapterButton.AddInputDelegate(openAllChapterButtonDelegate);
			clearTutorialButton.AddInputDelegate(clearTutorialButtonDelegate);
			openReviewPopupButton.AddInputDelegate(openReviewPopupButtonDelegate);
		}
	}

	private void initCheat()
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	private void addMoneyButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			// Every handler in this file ignores a tap made while more than one finger is on the
			// screen.
			if (Input.touchCount > 1)
			{
				return;
			}

			GameManager.instance.TotalGold += 1000000;

			// Saving right after the change makes the extra gold persist beyond this session.
			DataManager.Instance.SaveGameData();
		}
	}

	private void addSsenButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			GameManager.instance.TotalSSEN += 1000;

			DataManager.Instance.SaveGameData();
		}
	}

	private void openNextStageButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			// Unity's bool conversion is false for a null or destroyed StageManager, so this does
			// nothing outside a running stage.
			if (StageManager.Instance)
			{
				StageManager.Instance.RunStageFinished();
			}
		}
	}

	private void openAllChapterButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			int score 				= 100;						//최소 Bronze
			int restartLife			= 1;
			float playtime 			= 10.0f;
			StageScore stageScore	= null;

			// Covers stage indices 1 through 55 inclusive, always with 0 as the second argument.
			for (int i = 1; i <= 55; i++)
			{
				// Once GameMode is 2, restartLife becomes 0 and is never set back to 1, so every
				// stage from here on is written with 0.
				if (GameManager.instance.GameMode == 2)
					restartLife	= 0;
	
				stageScore = GameManager.instance.GetStageScore(i, 0);
				// Only missing scores or scores below 100 are replaced, so better results are
				// kept. For example, 250 stays, while 40 becomes 100 with a play time of 10
				// seconds.
				if (stageScore == null || stageScore.Score < score)
				{
					GameManager.instance.SetStageScore(i, 0, restartLife, playtime, score);
				}
			}

			GameManager.instance.SetUnlockTheme(ThemeType.Blanove);
			GameManager.instance.SetUnlockTheme(ThemeType.Hakron);
			GameManager.instance.SetUnlockTheme(4);
		}
	}

	private void clearTutorialButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			GameManager.instance.TutorialCleared	= true;

			DataManager.Instance.SaveGameData();
		}
	}

	private void openReviewPopupButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			// Like the theme unlocks above, this change is not followed by a save in this handler.
			GameManager.instance.ReviewAcceptState = ReviewAcceptState_Enum.LATER;
		}
	}
}
