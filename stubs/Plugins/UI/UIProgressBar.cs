// A plain stand-in for the UI plug-in's progress bar, written from this project's calls.
using UnityEngine;

public class UIProgressBar : AutoSpriteControlBase
{
	float m_value;

	/// <summary>The filled part, 0 to 1.</summary>
	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); }
	}
}
