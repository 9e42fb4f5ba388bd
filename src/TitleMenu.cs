using UnityEngine;
using System.Collections;

/// <summary>
/// Buttons of the title screen ("Menu Buttons"): start loads the main menu's assets (the loading
/// images) and goes to the main menu, options opens the option pop-up in its title mode. The title
/// music plays while it is shown. Start comes in an English and a Chinese variant; only the one
/// of the current language is shown.
/// </summary>
public class TitleMenu : MonoBehaviour {

	public UIButton englishStartButton;
	public UIButton chineseStartButton;
	public UIButton m_optionButton;
	private bool m_isStarting = false;

	void Awake()
	{
		englishStartButton.AddInputDelegate(StartButtonDelegate);
		chineseStartButton.AddInputDelegate(StartButtonDelegate);
		m_optionButton.AddInputDelegate(OptionButtonDelegate);

		OnChangingLanguage();
		SoundManager.Instance.PlayBGM(gameObject.AddComponent<AudioSource>(), AudioClipIDs_.Title);
	}

	public void OnChangingLanguage()
	{
		ChangeButton(englishStartButton, chineseStartButton);
	}

	void ChangeButton(UIButton englishButton, UIButton chineseButton)
	{
		if (GameManager.instance.isEnglish()) {
			chineseButton.gameObject.active = false;
			englishButton.gameObject.active = true;
		} else {
			englishButton.gameObject.active = false;
			chineseButton.gameObject.active = true;
		}
	}

	void StartButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			// 두 번 눌러도 한 번만
			if (!m_isStarting) {
				m_isStarting = true;
				StartCoroutine(LoadMainMenu());
			}
		}
	}

	IEnumerator LoadMainMenu()
	{
		yield return StartCoroutine(GameManager.instance.LoadAssets("main_menu"));
		GameManager.instance.DoSceneLoad("main_menu");
	}

	void OptionButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (Input.touchCount > 1)
				return;

			// 옵션 팝업은 하나만
			if (GameManager.instance.PopupObject == null)
				GameManager.instance.PopupObject = GUIResourceHelper.Instance.OptionPopup(new Vector3(0, 0, -60), OptionPopupViewMode.TITLE).gameObject;
		}
	}
}
