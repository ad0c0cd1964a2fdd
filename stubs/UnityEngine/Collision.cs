// Stand-in for Unity's UnityEngine.Collision: what OnCollisionEnter is told (Host.Collide makes one).
using System;

namespace UnityEngine
{
	public class Collision
	{
		readonly GameObject other;

		public Collision(GameObject other) { this.other = other; }

		// The object collided with.
		public GameObject gameObject { get { return other; } }
	}
}
