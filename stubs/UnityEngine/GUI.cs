// Stand-in for Unity's UnityEngine.GUI (immediate-mode GUI): draws are recorded in Drawn; Button answers the host's click.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// One recorded GUI call: Kind is "Texture", "Label" or "Button".
	public class GUIDraw
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public Texture Texture;

		public override string ToString() { return Kind + " " + Rect + " " + (Text ?? (Texture != null ? Texture.name : "")); }
	}

	// Unity's value for the one event type used; the host's single OnGUI pass a frame is the repaint.
	public enum EventType { Repaint = 7 }

	public sealed class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		// The draws of the current (last) OnGUI pass; the host clears it before each pass.
		public static readonly List<GUIDraw> Drawn = new List<GUIDraw>();

		static GUISkin currentSkin;

		public static int depth;
		public static Color color = Color.white;
		public static bool enabled = true;

		static GUI()
		{
			Host.OnReset += delegate
			{
				Drawn.Clear();
				currentSkin = null;
				depth = 0;
				color = Color.white;
				enabled = true;
			};
		}

		// Setting null gives back the default skin.
		public static GUISkin skin
		{
			get
			{
				if (currentSkin == null) currentSkin = new GUISkin();
				return currentSkin;
			}
			set { currentSkin = value; }
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Drawn.Add(new GUIDraw { Kind = "Texture", Rect = position, Texture = image });
		}

		public static void Label(Rect position, string text)
		{
			Drawn.Add(new GUIDraw { Kind = "Label", Rect = position, Text = text });
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		// True when this frame's mouse-down (screen origin bottom-left) lands in the rect (GUI origin top-left).
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Drawn.Add(new GUIDraw { Kind = "Button", Rect = position, Text = text });
			if (!enabled || !Input.GetMouseButtonDown(0)) return false;
			Vector3 mouse = Input.mousePosition;
			return position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}
	}
}
