// A plain stand-in for the state machine plug-in's component, written from this project's calls.
using UnityEngine;

/// <summary>One transition of the table: on eventName in state (any state when empty), go to toState.</summary>
[System.Serializable]
public class FsmTransition
{
	public string state;
	public string eventName;
	public string toState;
}

/// <summary>Holds a state machine whose start state and transition table are data of its object.</summary>
public class PlayMakerFSM : MonoBehaviour
{
	public string startState;
	public FsmTransition[] transitions = new FsmTransition[0];
	string m_activeState;

	public Fsm Fsm
	{
		get { return new Fsm(this); }
	}

	public string ActiveStateName
	{
		get { return m_activeState ?? startState; }
	}

	internal void Event(string eventName)
	{
		string active = ActiveStateName;
		foreach (FsmTransition t in transitions)
		{
			if (t.eventName == eventName && (string.IsNullOrEmpty(t.state) || t.state == active))
			{
				m_activeState = t.toState;
				return;
			}
		}
	}
}

/// <summary>The state machine of a PlayMakerFSM.</summary>
public class Fsm
{
	readonly PlayMakerFSM m_owner;

	public Fsm(PlayMakerFSM owner)
	{
		m_owner = owner;
	}

	public string ActiveStateName
	{
		get { return m_owner.ActiveStateName; }
	}

	/// <summary>Follows the transition for this event from the active state; an event with none is ignored.</summary>
	public void Event(string eventName)
	{
		m_owner.Event(eventName);
	}
}
