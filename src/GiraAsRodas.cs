using UnityEngine;

/// <summary>
/// Spins the object about its local X axis at rotacao degrees per second.
/// </summary>
public class GiraAsRodas : MonoBehaviour {

	public float rotacao = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (rotacao * Time.deltaTime, 0, 0);
	}
}
