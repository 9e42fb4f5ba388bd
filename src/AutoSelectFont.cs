using UnityEngine;

/// <summary>
/// Gives the SpriteText of its object the font of the current language. m_fontKey (FontKey_) is
/// the kind of font; Resources/Fonts/&lt;language&gt;/&lt;kind&gt; holds that kind for each language.
/// </summary>
public class AutoSelectFont : MonoBehaviour {

	// FontKey_ 순서
	private static readonly string[] s_fontNames = { "Descript", "DescriptST", "MenuTitle", "Title", "TitleGR", "TitleWhite" };

	public int m_fontKey = FontKey_.Descript;

	public void SetText()
	{
		string path = "Fonts/" + GameManager.instance.Language + "/" + s_fontNames[m_fontKey];
		GetComponent<SpriteText>().font = Resources.Load(path, typeof(TextAsset)) as TextAsset;
	}
}
