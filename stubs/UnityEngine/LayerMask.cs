// Stand-in for Unity's UnityEngine.LayerMask: layer names read from ProjectSettings/TagManager.asset beside the binaries.
using System;
using System.IO;

namespace UnityEngine
{
	public struct LayerMask
	{
		static string[] names;

		// The 32 layer names of the "layers:" list (empty where unnamed).
		static string[] Names
		{
			get
			{
				if (names != null) return names;
				string[] n = new string[32];
				for (int i = 0; i < 32; i++) n[i] = "";
				string file = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset");
				// Without the file every name stays empty, so even "Default" gives -1 from
				// NameToLayer, where Unity gives 0.
				if (File.Exists(file))
				{
					bool inLayers = false;
					int index = 0;
					foreach (string raw in File.ReadAllLines(file))
					{
						string line = raw.Trim();
						if (!inLayers) { inLayers = line == "layers:"; continue; }
						if (!line.StartsWith("-")) break;
						if (index < 32) n[index] = line.Substring(1).Trim();
						index++;
					}
				}
				names = n;
				return names;
			}
		}

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			return Array.IndexOf(Names, layerName);
		}

		public static string LayerToName(int layer)
		{
			if (layer < 0 || layer > 31) return "";
			return Names[layer];
		}
	}
}
