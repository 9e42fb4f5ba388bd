using UnityEngine;

/// <summary>
/// Offers a level for gold or for cash (yuan): shows the text and both prices; the tapped price
/// button calls its buy delegate and closes the popup, the close button only closes it.
/// </summary>
public class LevelupPopup : MonoBehaviour
{
	public delegate void BuyDelegate();

	public SpriteText	m_contentText;
	public SpriteText	m_goldPrice;
	public SpriteText	m_yuanPrice;
	public UIButton		m_goldBtn;
	public UIButton		m_yuanBtn;
	public UIButton		m_closeBtn;

	private BuyDelegate m_goldBuyDelegate = null;
	private BuyDelegate m_yuanBuyDelegate = null;

	public string ContentText
	{
		get { return m_contentText.Text; }
		set { m_contentText.Text = value; }
	}

	public string GoldPrice
	{
		get { return m_goldPrice.Text; }
		set { m_goldPrice.Text = value; }
	}

	public string YuanPrice
	{
		get { return m_yuanPrice.Text; }
		set { m_yuanPrice.Text = value; }
	}

	public void SetGoldBuyDelegate(BuyDelegate del)
	{
		m_goldBuyDelegate = del;
	}

	public void SetYuanBuyDelegate(BuyDelegate del)
	{
		m_yuanBuyDelegate = del;
	}

	void Awake()
	{
		m_goldBtn.AddInputDelegate(GoldBtnInputDelegate);
		m_yuanBtn.AddInputDelegate(YuanBtnInputDelegate);
		m_closeBtn.AddInputDelegate(CloseBtnInputDelegate);
	}

	private void GoldBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Buy(m_goldBuyDelegate);
	}

	private void YuanBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Buy(m_yuanBuyDelegate);
	}

	private void CloseBtnInputDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			Destroy(gameObject);
	}

	private void Buy(BuyDelegate del)
	{
		Destroy(gameObject);
		if (del != null)
			del();
	}
}
