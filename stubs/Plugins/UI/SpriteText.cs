// A plain stand-in for the UI plug-in's text label, written from this project's calls.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public float lineSpacing = 1f;
	public TextAsset font;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}
