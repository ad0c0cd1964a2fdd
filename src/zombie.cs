using UnityEngine;

/// <summary>
/// Base of the bears: the parts, sounds and state that zombieFlying and zombierail use.
/// </summary>
public class zombie : MonoBehaviour {
	public GameObject Castelo;
	public AudioSource clip;
	public AudioClip morre1;
	public AudioClip morre2;
	// cabeca2 is the loose head put in place of cabeca when the bear is beheaded.
	public GameObject cabeca;
	public GameObject cabeca2;
	public GameObject corpo;
	
	// Sideways step: zig is the direction, zag the time walked that way, zigzag the turn time.
	public int zigzag;
	public Vector3 zig;
	public float zag;
	public int speed;
	public int tipo;
	public int vida;
	
	public bool invaded;
	public bool morre;
	public float timetodie;
	public bool angry;
	public bool slowed;
}
