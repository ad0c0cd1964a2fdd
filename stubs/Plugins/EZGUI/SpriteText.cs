// Stand-in for the EZ GUI plug-in class SpriteText (outside code, not part of this project): a text label.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public bool pixelPerfect;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}
