// Stand-in for Unity's UnityEngine.GUIText: a behaviour that holds a line of screen text.
using System;

namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
