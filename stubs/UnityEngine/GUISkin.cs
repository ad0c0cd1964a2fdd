// Stand-in for Unity's UnityEngine.GUISkin and GUIStyle: a skin hands out named styles (created when first asked).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name = "";

		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style))
			{
				style = new GUIStyle(styleName);
				styles[styleName] = style;
			}
			return style;
		}
	}
}
