// Stand-in for the EZ GUI plug-in class UIProgressBar (outside code, not part of this project): a bar filled from 0 to 1.
using System;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float progress;

	public float Value
	{
		get { return progress; }
		set { progress = Math.Max(0f, Math.Min(1f, value)); }
	}
}
