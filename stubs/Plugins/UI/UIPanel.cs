// Plain stand-ins for the UI plug-in's panels and their transitions, written from this project's calls.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EZTransition
{
	public delegate void OnTransitionEndDelegate(EZTransition transition);

	public string name;
}

/// <summary>A named panel transition: it lasts its duration, then calls its end delegates.</summary>
public class EZTransitionList
{
	public readonly EZTransition transition = new EZTransition();
	public float duration;
	EZTransition.OnTransitionEndDelegate m_endDelegate;

	public void AddTransitionEndDelegate(EZTransition.OnTransitionEndDelegate del)
	{
		m_endDelegate += del;
	}

	internal void End()
	{
		if (m_endDelegate != null)
			m_endDelegate(transition);
	}
}

/// <summary>
/// Runs its transitions ("Bring In Forward", "Dismiss Forward", "Dismiss Back", ...) in real time,
/// so they also end while the game is paused. "Bring In" ones last bringInDuration, the others
/// dismissDuration. A new transition cancels the running one. With deactivateAllOnDismiss the
/// panel's object is deactivated after a dismiss and activated again by a bring-in.
/// </summary>
public class UIPanelBase : MonoBehaviour
{
	public float bringInDuration = 0.3f;
	public float dismissDuration = 0.3f;
	public bool deactivateAllOnDismiss;

	Dictionary<string, EZTransitionList> m_transitions;
	int m_run;

	public EZTransitionList GetTransition(string name)
	{
		if (m_transitions == null)
			m_transitions = new Dictionary<string, EZTransitionList>();
		EZTransitionList list;
		if (!m_transitions.TryGetValue(name, out list))
		{
			list = new EZTransitionList();
			list.transition.name = name;
			list.duration = IsBringIn(name) ? bringInDuration : dismissDuration;
			m_transitions[name] = list;
		}
		return list;
	}

	public void StartTransition(string name)
	{
		if (IsBringIn(name) && !gameObject.active)
			gameObject.SetActiveRecursively(true);
		m_run++;
		StartCoroutine(RunTransition(GetTransition(name), m_run));
	}

	public void BringIn()
	{
		StartTransition("Bring In Forward");
	}

	public void Dismiss()
	{
		StartTransition("Dismiss Forward");
	}

	static bool IsBringIn(string name)
	{
		return name.StartsWith("Bring In");
	}

	IEnumerator RunTransition(EZTransitionList list, int run)
	{
		float end = Time.realtimeSinceStartup + list.duration;
		while (Time.realtimeSinceStartup < end)
		{
			yield return null;
			if (run != m_run)
				yield break;
		}
		list.End();
		if (deactivateAllOnDismiss && !IsBringIn(list.transition.name))
			gameObject.SetActiveRecursively(false);
	}
}

public class UIPanel : UIPanelBase
{
}
