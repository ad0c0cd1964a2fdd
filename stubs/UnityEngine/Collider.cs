// Stand-in for Unity's UnityEngine.Collider: a box (center, size) for raycasts, axis-aligned in world space.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		// World-space corners: at transform.position + center, size scaled by transform.localScale.
		internal void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 s = Vector3.Scale(size, transform.localScale);
			Vector3 half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			Vector3 c = transform.position + center;
			min = c - half;
			max = c + half;
		}
	}
}
