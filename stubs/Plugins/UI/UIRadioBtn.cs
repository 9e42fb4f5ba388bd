// A plain stand-in for the UI plug-in's radio button, written from this project's calls.
using UnityEngine;

/// <summary>
/// Setting it clears the other radio buttons of its group (same radioGroup under the same root
/// object); a tap sets it. Each button whose value changes, by a tap or by code, runs its
/// value-changed delegates.
/// </summary>
public class UIRadioBtn : AutoSpriteControlBase, IRadioButton
{
	public int radioGroup;
	bool m_value;

	public bool Value
	{
		get { return m_value; }
		set
		{
			if (m_value == value)
				return;
			m_value = value;
			if (value)
			{
				foreach (UIRadioBtn other in transform.root.GetComponentsInChildren<UIRadioBtn>(true))
				{
					if (other != this && other.radioGroup == radioGroup)
						other.Value = false;
				}
			}
			ValueChanged();
		}
	}

	protected override void OnTap()
	{
		Value = true;
	}
}
