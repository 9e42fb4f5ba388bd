/*
 * A popup that offers four unit choices for the spot held in dispositionTarget. Start caches the
 * manager singletons, attaches tap handlers, centres the close button on the main camera, turns
 * map scrolling off and turns the stage popup block on. A choice tap is ignored while the tutorial
 * blocks that step. Otherwise the handler destroys the popup through DestoryUI, which restores
 * both flags. It then asks GameUIManager for the matching disposition UI on the same target and
 * advances the tutorial past that step. The close button only destroys the popup.
 */
using UnityEngine;

public class DispositionPopup : MonoBehaviour 
{
	public UIButton			WarriorDisposButton;
	public UIButton			ArcherDisposButton;
	public UIButton			WizardDisposButton;
	public UIButton			HeroDisposButton;

	private UIButton		closeUIButton;

	/// <summary>
	/// The creator must set this through DispositionTarget before a choice is tapped, because each
	/// choice handler passes it on to the next UI.
	/// </summary>
	private Transform		dispositionTarget;

	private StageManager	stageManager;
	private UnitManager		unitManager;
	private GameUIManager	gameUIManager;

	private bool			uiInitFinished			= false;


	public Transform DispositionTarget
	{
		get { return dispositionTarget; }
		set { dispositionTarget = value; }
	}

	void Start () 
	{
		stageManager		= StageManager.Instance;
		unitManager			= UnitManager.Instance;
		gameUIManager		= GameUIManager.Instance;

		WarriorDisposButton.AddInputDelegate(WarriorDisposButtonDelegate);
		ArcherDisposButton.AddInputDelegate(ArcherDisposButtonDelegate);
		WizardDisposButton.AddInputDelegate(WizardDisposButtonDelegate);
		HeroDisposButton.AddInputDelegate(HeroDisposButtonDelegate);

		// The child named "close ui button" must exist; if it does not, FindChild returns null and
		// the GetComponent call throws.
		closeUIButton         = transform.FindChild ("close ui button").GetComponent<UIButton>();
		closeUIButton.AddInputDelegate(CloseUIButtonDelegate);
		// Keeps the button's own z but takes the camera's x and y, so the button sits under the
		// centre of the view.
		closeUIButton.transform.position = new Vector3 (Camera.mainCamera.transform.position.x, Camera.mainCamera.transform.position.y, closeUIButton.transform.position.z);

		// Both flags are restored in DestoryUI, which is the only way this popup closes itself.
		GameManager.instance.EnableMapScroll		= false;
		StageManager.Instance.EnableStagePopupBlock	= true;
	}

	void Update () 
	{
		if (!uiInitFinished)
		{
			// Set on the first frame; nothing in this class reads it.
			uiInitFinished		= true;
		}
	}

	private void WarriorDisposButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			// A true result means the tutorial blocks this button, and the tap is then ignored.
			if (!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.WARRIOR))
			{
				// Unity's Destroy takes effect at the end of the frame, so the handler can still
				// read dispositionTarget and create the next UI after this call.
				DestoryUI();

				gameUIManager.CreateShortDispositionUI(dispositionTarget);

				// The tutorial is advanced only after the new UI has been requested.
				TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.WARRIOR);
			}
		}
	}

	private void ArcherDisposButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			if (!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.ARCHER))
			{
				DestoryUI();

				gameUIManager.CreateLongDispositionUI(dispositionTarget);

				TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.ARCHER);
			}
		}
	}

	private void WizardDisposButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			if (!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.WIZARD))
			{
				DestoryUI();

				gameUIManager.CreateMagicDispositionUI(dispositionTarget);

				TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.WIZARD);
			}
		}
	}

	private void HeroDisposButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			if (!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.HERO))
			{
				DestoryUI();

				gameUIManager.CreateHeroDispositionUI(dispositionTarget);

				TutorialManager.Instance.OnNextState(TutorialManager.TUTORIAL_STEP.HERO);
			}
		}
	}

	private void CloseUIButtonDelegate( ref POINTER_INFO ptr )
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
			{
				return;
			}

			if (!TutorialManager.Instance.SearchDisableTouchUI(TutorialManager.TUTORIAL_STEP.CLOSE_UI))
			{
				DestoryUI();
			}
		}
	}

	/// <summary>
	/// Undoes the two flags set in Start before removing the popup.
	/// </summary>
	private void DestoryUI()
	{
		GameManager.instance.EnableMapScroll		= true;
		StageManager.Instance.EnableStagePopupBlock	= false;

		Destroy (gameObject);
	}
}
