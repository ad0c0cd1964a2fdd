// Stand-in for Unity's UnityEngine.Rigidbody: its settings are kept; no physics is simulated.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public float drag;
		public float mass = 1f;
		public bool freezeRotation;
	}
}
