// Stand-in for Unity's UnityEngine.Time: frame times driven by the host loop.
using System;

namespace UnityEngine
{
	public sealed class Time
	{
		static float frameDelta, smooth, now, real;
		static float fixedStep = 0.02f, scale = 1f;
		internal static bool inFixed;

		// Scaled by timeScale; equal to fixedDeltaTime during FixedUpdate.
		public static float deltaTime { get { return inFixed ? fixedStep : frameDelta; } }
		public static float fixedDeltaTime { get { return fixedStep; } }
		public static float smoothDeltaTime { get { return smooth; } }
		public static float time { get { return now; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		// Unscaled: the host's frame times added up since the last reset.
		public static float realtimeSinceStartup { get { return real; } }

		internal static void Advance(float realDelta)
		{
			real += realDelta;
			frameDelta = realDelta * scale;
			now += frameDelta;
			smooth = smooth == 0f ? frameDelta : smooth + (frameDelta - smooth) * 0.2f;
		}

		internal static void Reset()
		{
			frameDelta = smooth = now = real = 0f;
			fixedStep = 0.02f;
			scale = 1f;
			inFixed = false;
		}
	}
}
