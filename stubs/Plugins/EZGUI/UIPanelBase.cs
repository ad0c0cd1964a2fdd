// Stand-in for the EZ GUI plug-in class UIPanelBase (outside code, not part of this project): a panel brought in and dismissed; transitions end at once.
using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
	public int index;
	// Shown after BringIn, hidden after Dismiss; the object stays active either way.
	bool shown;

	public bool IsShown
	{
		get { return shown; }
	}

	public bool IsTransitioning
	{
		get { return false; }
	}

	public void BringIn()
	{
		shown = true;
	}

	public void Dismiss()
	{
		shown = false;
	}
}
