using UnityEngine;

/// <summary>
/// A question with yes and no buttons; either one closes it and passes the answer to its delegate.
/// </summary>
public class ConfirmPopup : MonoBehaviour
{
	public delegate void ConfirmDelegate(bool confirm);

	public SpriteText	m_text;
	public UIButton		m_yesBtn;
	public UIButton		m_noBtn;

	private ConfirmDelegate m_confirmDelegate = null;

	public string ContentText
	{
		get { return m_text.Text; }
		set { m_text.Text = value; }
	}

	public void SetConfirmDelegate(ConfirmDelegate del)
	{
		m_confirmDelegate = del;
	}

	void Awake()
	{
		m_yesBtn.AddInputDelegate(YesBtnInputDelegate);
		m_noBtn.AddInputDelegate(NoBtnInputDelegate);
	}

	private void YesBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Answer(true);
	}

	private void NoBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Answer(false);
	}

	private void Answer(bool confirm)
	{
		Destroy(gameObject);
		if (m_confirmDelegate != null)
			m_confirmDelegate(confirm);
	}
}
