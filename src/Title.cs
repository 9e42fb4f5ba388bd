using UnityEngine;

/// <summary>
/// Puts UI texts on objects: a button's label, else the object's text label.
/// </summary>
public static class Title
{
	public static void FillText(GameObject obj, UITextData textData)
	{
		UIButton button = obj.GetComponent<UIButton>();
		if (button != null)
			button.Text = textData.Text;
		else
			obj.GetComponent<SpriteText>().Text = textData.Text;
	}
}
