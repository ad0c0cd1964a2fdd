// Stand-in for Unity's UnityEngine.Screen and ScreenOrientation: a 960x640 landscape screen unless the host sets another.
using System;

namespace UnityEngine
{
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

	public sealed class Screen
	{
		static int w = 960, h = 640;

		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			w = width;
			h = height;
		}

		internal static void Reset()
		{
			w = 960;
			h = 640;
			orientation = ScreenOrientation.LandscapeLeft;
		}
	}
}
