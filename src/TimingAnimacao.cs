using UnityEngine;

public class TimingAnimacao : MonoBehaviour {

	
	
	public Animation Animacao;
	

	public float Timing = 1f;
	// Use this for initialization
	void Start () {
		
		
			// The clip must be named "pulando" or the lookup returns null and this throws.
			Animacao.animation["pulando"].speed = Timing;
		
		
		
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
