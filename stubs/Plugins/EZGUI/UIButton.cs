// Stand-in for the EZ GUI plug-in class UIButton (outside code, not part of this project): a button with a label and a control state.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public string text = "";
	public bool pixelPerfect;
	public bool autoResize;
	// Nothing here presses the button, so it stays NORMAL (ACTIVE would be while held).
	CONTROL_STATE state = CONTROL_STATE.NORMAL;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public CONTROL_STATE controlState
	{
		get { return state; }
	}
}
