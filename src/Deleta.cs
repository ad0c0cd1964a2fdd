using UnityEngine;

public class Deleta : MonoBehaviour {
	
	public GameObject[] o;
	
	private int index;
	
	// Use this for initialization
	void Start () {
		index = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// On the first Update, every prefab is created here and destroyed in the same frame. The
		// next Update removes this object. An empty array removes it at once.
		if(index >= o.Length)
		{
			Destroy(gameObject);
		}
		Vector3 posicao = transform.position;
			while(index < o.Length){
				Destroy(Instantiate(o[index], posicao, transform.rotation));
				
				index++;
			}
		
	}
}
