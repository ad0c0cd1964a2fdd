using UnityEngine;

public class RotacionaEmTornoDeSi : MonoBehaviour {

	public float rotacao;
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
			
			// rotacao is degrees per second about local Y; 90 gives a quarter turn each second.
			transform.Rotate(0,rotacao * Time.deltaTime,0);

		

	
	}
}
