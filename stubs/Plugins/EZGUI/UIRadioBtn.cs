// Stand-in for the EZ GUI plug-in class UIRadioBtn (outside code, not part of this project): the radio buttons under one parent form a group.
using UnityEngine;

public class UIRadioBtn : MonoBehaviour
{
	public bool radioValue;

	public bool Value
	{
		get { return radioValue; }
		set
		{
			radioValue = value;
			if (!value)
				return;
			Transform parent = transform.parent;
			if (parent == null)
				return;
			for (int i = 0; i < parent.GetChildCount(); i++) {
				UIRadioBtn other = parent.GetChild(i).GetComponent<UIRadioBtn>();
				if (other != null && other != this)
					other.radioValue = false;
			}
		}
	}
}
