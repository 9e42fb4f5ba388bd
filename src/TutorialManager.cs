using UnityEngine;

/// <summary>
/// Leads a player who has not cleared the tutorial through its steps (data of its object): each
/// step shows its text in a TutorialPopup and waits for one touch (a TUTORIAL_STEP key); every
/// other touch that asks SearchDisableTouchUI is blocked meanwhile. After the last step the
/// tutorial is cleared and saved, and nothing is blocked any more.
/// </summary>
public class TutorialManager : MonoBehaviour {

	/// <summary>The touches a step can wait for, numbered as TutorialEventKey_Enum.</summary>
	public static class TUTORIAL_STEP {
		public const int WARRIOR = (int)TutorialEventKey_Enum.Sword;
		public const int ARCHER = (int)TutorialEventKey_Enum.Bow;
		public const int WIZARD = (int)TutorialEventKey_Enum.Magic;
		public const int HERO = (int)TutorialEventKey_Enum.Hero;
		public const int CLASS_CHANGE = (int)TutorialEventKey_Enum.ClassChange;
		public const int UNIT_LEVELUP = (int)TutorialEventKey_Enum.UnitLevelUp;
		public const int UNIT_SELL = (int)TutorialEventKey_Enum.UnitSell;
		public const int RANGE = (int)TutorialEventKey_Enum.Range;
		public const int POPUP_YES = (int)TutorialEventKey_Enum.Popup_Yes;
		public const int POPUP_NO = (int)TutorialEventKey_Enum.Popup_No;
		public const int CLOSE_UI = (int)TutorialEventKey_Enum.CloseUI;
		public const int GUIDE_LINE = (int)TutorialEventKey_Enum.GuideLine;
		public const int NEXT_WAVE = (int)TutorialEventKey_Enum.NextWave;
		public const int SPEED = (int)TutorialEventKey_Enum.Speed;
		public const int PAUSE = (int)TutorialEventKey_Enum.Pause;
		public const int USE_ITEM = (int)TutorialEventKey_Enum.UseItem;
		public const int WAVE_FINISH = (int)TutorialEventKey_Enum.WaveFinish;
		public const int TILE = (int)TutorialEventKey_Enum.Tile;
		public const int BOX_ITEM = (int)TutorialEventKey_Enum.BoxItem;
		public const int UNIT = (int)TutorialEventKey_Enum.Unit;
	}

	/// <summary>One step: the touch it waits for and its text in the three languages.</summary>
	[System.Serializable]
	public class TutorialStep {
		public int key;
		public string textCN;
		public string textTW;
		public string textEN;
	}

	private static TutorialManager s_instance = null;

	public static TutorialManager Instance {
		get {
			if (s_instance == null) {
				s_instance = FindObjectOfType(typeof(TutorialManager)) as TutorialManager;
				if (s_instance == null)
					s_instance = new GameObject("TutorialManager").AddComponent<TutorialManager>();
			}
			return s_instance;
		}
	}

	public TutorialStep[] m_steps = new TutorialStep[0];

	private int m_currentStep = -1;			// 진행중인 단계, 진행중이 아니면 -1
	private TutorialPopup m_popup;

	void Awake() {
		s_instance = this;
	}

	void OnDestroy() {
		if (s_instance == this)
			s_instance = null;
	}

	void Start() {
		if (!GameManager.instance.TutorialCleared && m_steps.Length > 0) {
			m_currentStep = 0;
			ShowStep();
		}
	}

	private bool IsRunning {
		get { return m_currentStep >= 0 && !GameManager.instance.TutorialCleared; }
	}

	/// <summary>True when the tutorial runs and waits for another touch than this one.</summary>
	public bool SearchDisableTouchUI(int key) {
		return IsRunning && m_steps[m_currentStep].key != key;
	}

	/// <summary>The touch of the current step was made: on to the next step, or the tutorial is cleared.</summary>
	public void OnNextState(int key) {
		if (!IsRunning || m_steps[m_currentStep].key != key)
			return;
		m_currentStep++;
		if (m_currentStep < m_steps.Length) {
			ShowStep();
			return;
		}
		m_currentStep = -1;
		ClosePopup();
		GameManager.instance.TutorialCleared = true;
		DataManager.Instance.SaveGameData();
	}

	/// <summary>A step that waits for another touch than closing keeps its popup open without a close button.</summary>
	private void ShowStep() {
		ClosePopup();
		TutorialStep step = m_steps[m_currentStep];
		m_popup = ((GameObject)Instantiate(Resources.Load("UI/TutorialPopup"))).GetComponent<TutorialPopup>();
		m_popup.PopupText = DataManager.SelectText(step.textCN, step.textTW, step.textEN);
		m_popup.HideCloseButton(step.key != TUTORIAL_STEP.CLOSE_UI);
	}

	private void ClosePopup() {
		if (m_popup != null)
			Destroy(m_popup.gameObject);
	}
}
