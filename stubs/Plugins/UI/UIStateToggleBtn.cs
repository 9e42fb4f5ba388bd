// A plain stand-in for the UI plug-in's state toggle button, written from this project's calls.
/// <summary>Moves through its state names (data of its object): a tap goes to the next one and runs the value-changed delegates.</summary>
public class UIStateToggleBtn : AutoSpriteControlBase
{
	public string[] states = new string[0];
	public int state;

	public string StateName
	{
		get { return states[state]; }
	}

	public void SetToggleState(string stateName)
	{
		int index = System.Array.IndexOf(states, stateName);
		if (index >= 0)
			state = index;
	}

	protected override void OnTap()
	{
		state = (state + 1) % states.Length;
		ValueChanged();
	}
}
