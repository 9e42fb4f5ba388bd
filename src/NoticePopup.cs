using UnityEngine;

/// <summary>
/// A message with one button; the button closes it.
/// </summary>
public class NoticePopup : MonoBehaviour
{
	public SpriteText	m_text;
	public UIButton		m_okBtn;

	public string ContentText
	{
		get { return m_text.Text; }
		set { m_text.Text = value; }
	}

	void Awake()
	{
		m_okBtn.AddInputDelegate(OkBtnInputDelegate);
	}

	private void OkBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Destroy(gameObject);
		}
	}
}
