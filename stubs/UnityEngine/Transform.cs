// Stand-in for Unity's UnityEngine.Transform: local pose, world pose composed through the parents, children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 lp = Vector3.zero;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return parentT is null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT is null ? value : parentT.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentT is null ? lr : parentT.rotation * lr; }
			set { lr = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			// Scales are multiplied axis by axis with parent rotations ignored, unlike Unity,
			// whose lossyScale takes rotated parents into account.
			get { return parentT is null ? ls : Vector3.Scale(parentT.lossyScale, ls); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = lp + lr * Vector3.Scale(ls, point);
			return parentT is null ? p : parentT.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 v = parentT is null ? point : parentT.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(lr) * (v - lp), ls);
		}

		static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		// Setting the parent keeps the world position, rotation and (as far as it can) scale.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (ReferenceEquals(value, parentT)) return;
				for (Transform t = value; t is not null; t = t.parentT)
					if (ReferenceEquals(t, this)) return;
				Vector3 wp = position;
				Quaternion wr = rotation;
				Vector3 ws = lossyScale;
				if (parentT is not null) parentT.children.Remove(this);
				parentT = value;
				if (value is not null) value.children.Add(this);
				position = wp;
				rotation = wr;
				ls = value is null ? ws : Divide(ws, value.lossyScale);
				go.RefreshTree();
			}
		}

		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }

		// Euler angles in degrees, about the local axes.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			lr = lr * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f) return;
			rotation = Quaternion.LookRotation(d, worldUp);
		}

		// Along the object's own axes (Space.Self), unscaled.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}
}
