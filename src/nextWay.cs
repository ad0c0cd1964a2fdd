using UnityEngine;

/// <summary>
/// A waypoint of the train level; WaypointControl links the chain through proximo and prev.
/// </summary>
public class nextWay : MonoBehaviour {
	public GameObject proximo;
	public GameObject proximoater;
	// Null at the end of the chain.
	public GameObject prev;
	public float reduce;
}
