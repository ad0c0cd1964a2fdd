using UnityEngine;

public class PuloPlush : MonoBehaviour {
	
	public GameObject[] plushslist = new GameObject[6];

	public Transform posicao1;
	// Use this for initialization
	void Start () {
		// Only element 2 is spawned, so the array needs at least three entries.
		Instantiate(plushslist[2], posicao1.localPosition, posicao1.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
