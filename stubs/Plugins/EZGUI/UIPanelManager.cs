// Stand-in for the EZ GUI plug-in class UIPanelManager (outside code, not part of this project): shows one of the panels below it at a time.
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	UIPanelBase curPanel;

	public UIPanelBase CurrentPanel
	{
		get { return curPanel; }
	}

	// Transitions end at once.
	public int TransitioningPanelCount
	{
		get { return 0; }
	}

	void Start()
	{
		if (curPanel == null)
			Show(Lowest(int.MinValue, true));
	}

	UIPanelBase[] Panels()
	{
		return transform.GetComponentsInChildren<UIPanelBase>();
	}

	// The panel with the lowest index above (or from, when inclusive) the given one.
	UIPanelBase Lowest(int from, bool inclusive)
	{
		UIPanelBase best = null;
		foreach (UIPanelBase p in Panels()) {
			if (p.index < from || (!inclusive && p.index == from))
				continue;
			if (best == null || p.index < best.index)
				best = p;
		}
		return best;
	}

	void Show(UIPanelBase p)
	{
		if (p == null)
			return;
		if (curPanel != null)
			curPanel.Dismiss();
		curPanel = p;
		p.BringIn();
	}

	public void BringIn(string panelName)
	{
		foreach (UIPanelBase p in Panels()) {
			if (p.gameObject.name == panelName) {
				Show(p);
				return;
			}
		}
	}

	public void BringIn(int panelIndex)
	{
		foreach (UIPanelBase p in Panels()) {
			if (p.index == panelIndex) {
				Show(p);
				return;
			}
		}
	}

	public void BringInImmediate(int panelIndex)
	{
		BringIn(panelIndex);
	}

	// Brings in the panel with the next index; false when there is none.
	public bool MoveForward()
	{
		UIPanelBase next = curPanel == null ? Lowest(int.MinValue, true) : Lowest(curPanel.index, false);
		if (next == null)
			return false;
		Show(next);
		return true;
	}
}
