// Stand-in for Unity's UnityEngine.Physics, Ray and RaycastHit: raycasts against box colliders; ignore settings are kept; nothing is simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 o;
		Vector3 d;

		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }

		public Vector3 origin { get { return o; } }
		public Vector3 direction { get { return d; } }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static readonly HashSet<(Collider, Collider)> ignoredColliders = new HashSet<(Collider, Collider)>();

		static Physics()
		{
			Host.OnReset += delegate { ignoredLayers.Clear(); ignoredColliders.Clear(); };
		}

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31)
				throw new ArgumentException("layer numbers must be between 0 and 31");
			ignoredLayers.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}
		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return ignoredLayers.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore) { ignoredColliders.Add((collider1, collider2)); ignoredColliders.Add((collider2, collider1)); }
			else { ignoredColliders.Remove((collider1, collider2)); ignoredColliders.Remove((collider2, collider1)); }
		}
		public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
		{
			return ignoredColliders.Contains((collider1, collider2));
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		}

		// The nearest box collider of an active in-scene object on a layer of the mask, hit from outside
		// within distance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			bool found = false;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (c == null || !c.gameObject.activeInHierarchy) continue;
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				// Each collider is tested only against the axis-aligned min/max box from GetBox,
				// unlike Unity, which hits each collider by its own shape and rotation.
				c.GetBox(out min, out max);
				float t;
				Vector3 normal;
				if (!HitBox(origin, dir, min, max, out t, out normal)) continue;
				if (t > distance || (found && t >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { point = origin + dir * t, normal = normal, distance = t, collider = c };
				found = true;
			}
			return found;
		}

		// Slab test; a ray starting inside the box does not hit it.
		static bool HitBox(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t, out Vector3 normal)
		{
			t = 0f;
			normal = Vector3.zero;
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			int axis = -1;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (ds[i] == 0f)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tNear) { tNear = t1; axis = i; }
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (axis < 0 || tNear < 0f) return false;
			t = tNear;
			float[] n = new float[3];
			n[axis] = ds[axis] > 0f ? -1f : 1f;
			normal = new Vector3(n[0], n[1], n[2]);
			return true;
		}
	}
}
