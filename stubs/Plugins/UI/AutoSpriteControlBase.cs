// A plain stand-in for the UI plug-in's control base, written from this project's calls.
using UnityEngine;

/// <summary>
/// A control takes input through OnInput, as the host delivers a tap. Its input delegates run only
/// while it is enabled and shown; then the control reacts to the tap itself (OnTap).
/// </summary>
public class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public bool controlIsEnabled = true;

	EZInputDelegate m_inputDelegate;
	EZValueChangedDelegate m_changeDelegate;

	public void AddInputDelegate(EZInputDelegate del)
	{
		m_inputDelegate += del;
	}

	public void SetInputDelegate(EZInputDelegate del)
	{
		m_inputDelegate = del;
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		m_changeDelegate += del;
	}

	public void OnInput(ref POINTER_INFO ptr)
	{
		if (!controlIsEnabled || IsHidden() || !gameObject.active)
			return;
		if (m_inputDelegate != null)
			m_inputDelegate(ref ptr);
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			OnTap();
	}

	protected virtual void OnTap()
	{
	}

	protected void ValueChanged()
	{
		if (m_changeDelegate != null)
			m_changeDelegate(this);
	}
}
