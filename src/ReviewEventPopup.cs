/*
 * Shows a three-choice prompt that can open the app market page. Each choice records an answer on
 * GameManager and dismisses the panel. Awake wires the buttons, fills the description and hooks
 * the end of the "Dismiss Forward" transition, and Start animates the panel in and labels the
 * buttons. When dismissal finishes, the end handler destroys the object.
 */
using UnityEngine;

public class ReviewEventPopup : MonoBehaviour {

	public SpriteText m_dscriptionText;
	public UIButton m_acceptBtn;
	public UIButton m_laterBtn;
	public UIButton m_rejectBtn;

	void Awake()
	{
		m_acceptBtn.AddInputDelegate(AcceptBtnInput);
		m_laterBtn.AddInputDelegate(LaterBtnInput);
		m_rejectBtn.AddInputDelegate(RejectBtnInput);

		m_dscriptionText.Text = GetDescription();

		GetComponent<UIPanel>().GetTransition("Dismiss Forward").AddTransitionEndDelegate(PanelTransEnd);
	}

	string GetDescription()
	{
		// chinese setting
		int uiTextNo = 0;		
		// The Chinese setting uses text 111, and every other language uses text 86.
		if (GameManager.instance.isChinese()){
       		uiTextNo = 111;
		}else{// 영어
       		uiTextNo = 86;
		}
		return DataManager.Instance.GetUITextData(uiTextNo).Text;
	}

	void Start () {
		GetComponent<UIPanel>().BringIn();
		SetButtonText(m_acceptBtn, 108);
		SetButtonText(m_laterBtn, 110);
		SetButtonText(m_rejectBtn, 109);
	}

	void SetButtonText(UIButton button, int textType)
	{
		// Each button needs a child named "text" that holds a SpriteText.
		button.transform.FindChild("text").GetComponent<SpriteText>().Text = DataManager.Instance.GetUITextData(textType).Text;
	}

	void Update () {
	
	}

	void AcceptBtnInput(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP){
          	if( Input.touchCount > 1 )
              return;

			// 현재 스토어 리뷰 url 로 이동시킴.
			string downloadUrl = GameInfo_.GetAppMarketURL();
			Debug.Log("downloadUrl : " + downloadUrl);
			// The answer and the reward apply only when a URL exists; with no URL the popup just
			// closes. Chinese players get 10000 gold, and others get 15 TotalSSEN.
			if(downloadUrl != null){
				Application.OpenURL(downloadUrl);
				GameManager.instance.ReviewAcceptState = ReviewAcceptState_Enum.ACCEPT;

				if(GameManager.instance.isChinese()){// 1 만골드
					GameManager.instance.TotalGold += 10000;
				}else{// 15
					GameManager.instance.TotalSSEN += 15;
				}
			}

			DestoryUI();
		}
	}

	void LaterBtnInput(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP){
          	if( Input.touchCount > 1 )
              	return;

			DestoryUI();
			GameManager.instance.ReviewAcceptState = ReviewAcceptState_Enum.LATER;
		}
	}

	void RejectBtnInput(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP){
          	if( Input.touchCount > 1 )
              	return;

			DestoryUI();
			GameManager.instance.ReviewAcceptState = ReviewAcceptState_Enum.REJECT;
		}
	}

	void DestoryUI()
	{
		GetComponent<UIPanel>().Dismiss();
	}

	public void PanelTransEnd(EZTransition trans)
    {
        // Destroys the object instead of despawning it, so this popup is not reused.
        if (trans != null)
			Destroy(gameObject);
    }

}
