// Stand-in for Unity's UnityEngine.Input, Touch, KeyCode and DeviceOrientation: the host sets a frame's input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	// Unity's values for the keys used.
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		F = 102,
		Menu = 319,
		Mouse0 = 323,
		Joystick1Button0 = 350,
	}

	public struct Touch
	{
		Vector2 pos;

		internal Touch(Vector2 position)
		{
			pos = position;
		}

		public Vector2 position { get { return pos; } }
	}

	public sealed class Input
	{
		static bool mouseDown;
		static Vector3 mousePos;
		static Touch[] frameTouches = new Touch[0];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		// Set by Host.Click / Host.Press for the next frame.
		static bool clickPending;
		static Vector3 clickPos;
		static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();

		/// <summary>
		/// Only button 0 can ever read as down here, while Unity also reports other mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mousePos; } }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static int touchCount { get { return frameTouches.Length; } }
		/// <summary>
		/// GetKey and GetKeyDown read the same set, which lasts one frame, so a key never reads as
		/// held after its press frame, unlike Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		// Settable so that a run can turn the device.
		public static DeviceOrientation deviceOrientation { get; set; }

		internal static void Click(float x, float y)
		{
			clickPending = true;
			clickPos = new Vector3(x, y, 0f);
		}

		internal static void Press(KeyCode key) { pendingKeys.Add(key); }

		internal static void BeginFrame()
		{
			mouseDown = clickPending;
			if (clickPending)
			{
				mousePos = clickPos;
				frameTouches = new Touch[] { new Touch(new Vector2(clickPos.x, clickPos.y)) };
			}
			clickPending = false;
			keys.Clear();
			keys.UnionWith(pendingKeys);
			pendingKeys.Clear();
		}

		internal static void EndFrame()
		{
			mouseDown = false;
			frameTouches = new Touch[0];
			keys.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			clickPending = false;
			pendingKeys.Clear();
			mousePos = Vector3.zero;
			deviceOrientation = DeviceOrientation.Unknown;
		}
	}
}
