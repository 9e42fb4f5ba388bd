// A plain stand-in for the UI plug-in's button, written from this project's calls.
public class UIButton : AutoSpriteControlBase
{
	public string text = "";

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}
