// Stand-in for the EZ GUI plug-in class UIStateToggleBtn (outside code, not part of this project): a button cycling through its states.
using UnityEngine;

public class UIStateToggleBtn : MonoBehaviour
{
	public string text = "";
	public int stateCount = 2;
	int curState;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public int StateNum
	{
		get { return curState; }
	}

	// Advances to the next state, wrapping after the last.
	public void ToggleState()
	{
		curState = stateCount > 0 ? (curState + 1) % stateCount : 0;
	}

	// Out-of-range states are ignored.
	public void SetToggleState(int s)
	{
		if (s >= 0 && s < stateCount)
			curState = s;
	}
}
