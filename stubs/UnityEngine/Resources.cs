// Stand-in for Unity's UnityEngine.Resources: Load reads the Resources/ folder beside the binaries (.png, .wav).
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string name = Path.GetFileName(path);
			string png = Path.Combine(root, path + ".png");
			if (File.Exists(png))
			{
				// PNG: 8-byte signature, then the IHDR chunk (length, "IHDR", width, height big-endian).
				byte[] head = new byte[24];
				using (FileStream f = File.OpenRead(png))
					if (f.Read(head, 0, 24) < 24) return null;
				Texture2D tex = new Texture2D(BigEndian(head, 16), BigEndian(head, 20));
				tex.name = name;
				return tex;
			}
			if (File.Exists(Path.Combine(root, path + ".wav")))
			{
				AudioClip clip = new AudioClip();
				clip.name = name;
				return clip;
			}
			return null;
		}

		static int BigEndian(byte[] b, int i) { return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]; }
	}
}
