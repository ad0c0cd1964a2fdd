// Stand-in for Unity's UnityEngine.Renderer and Material: the materials of an object are kept, nothing is drawn.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];

		// The first material; a new one is made when there is none.
		public Material material
		{
			get
			{
				if (mats.Length == 0 || mats[0] == null)
				{
					Material[] m = (Material[])mats.Clone();
					if (m.Length == 0) m = new Material[1];
					m[0] = new Material();
					mats = m;
				}
				return mats[0];
			}
			set
			{
				Material[] m = (Material[])mats.Clone();
				if (m.Length == 0) m = new Material[1];
				m[0] = value;
				mats = m;
			}
		}

		// A copy of the array: assign it back to change it.
		public Material[] materials
		{
			get { return (Material[])mats.Clone(); }
			set { mats = value == null ? new Material[0] : (Material[])value.Clone(); }
		}
	}
}
