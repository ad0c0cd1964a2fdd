// Stand-in for Unity's UnityEngine.AudioSource and AudioClip: nothing is heard; every started clip is recorded in Played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		// Every clip started (Play, PlayOneShot, PlayClipAtPoint) with its volume; cleared on Host.OnReset.
		public static readonly List<(AudioClip clip, float volume)> Played = new List<(AudioClip clip, float volume)>();

		static AudioSource()
		{
			Host.OnReset += delegate { Played.Clear(); };
		}

		public float volume = 1f;
		public AudioClip clip;
		bool playing;

		// Playing from Play until Pause (clips are not timed).
		public bool isPlaying { get { return playing; } }

		// Without a clip nothing starts, as in Unity.
		public void Play()
		{
			if (clip == null) return;
			playing = true;
			Played.Add((clip, volume));
		}

		public void Pause() { playing = false; }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot == null) return;
			Played.Add((oneShot, volume));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) return;
			Played.Add((clip, volume));
		}
	}
}
