using UnityEngine;

/// <summary>
/// Measures the frame rate: frames are counted over half a second of real time, so a time scale
/// of 0 does not stop it.
/// </summary>
public class performance : MonoBehaviour {
	
	// Taken as full speed until the first measure.
	public static float fps = 60;
	
	private float inicio;
	private int frames;
	
	void Start () {
		inicio = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	void Update () {
		frames++;
		float passou = Time.realtimeSinceStartup - inicio;
		if(passou >= 0.5f){
			fps = frames / passou;
			frames = 0;
			inicio = Time.realtimeSinceStartup;
		}
	}
}
