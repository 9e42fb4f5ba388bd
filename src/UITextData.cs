/// <summary>
/// One UI text in the three languages; Text picks the current one and turns [/@] into newlines.
/// </summary>
public class UITextData : BaseData
{
	private int m_number;
	private string m_textCN;
	private string m_textTW;
	private string m_textEN;

	public UITextData(int number, string textCN, string textTW, string textEN)
	{
		m_number = number;
		m_textCN = textCN;
		m_textTW = textTW;
		m_textEN = textEN;
	}

	public int Number
	{
		get { return m_number; }
	}

	public string Text
	{
		get { return ConvertNewLine(DataManager.SelectText(m_textCN, m_textTW, m_textEN)); }
	}
}
