/*
 * Shows two splash screens in turn, using count as a seconds timer. A tap skips ahead, a fade to
 * black starts past 2.5 s, and past 3 s the first splash is destroyed and the second shown with a
 * fade-in and a sound. With the first splash gone, the same pattern starts fading past 3 s and
 * loads the next scene past 4 s.
 */
using UnityEngine;

public class AlternaSplash : MonoBehaviour {
	
	public GameObject cylaviaSplash;
	public GameObject galbelorSplash;
	
	public CameraFade fadeScript;
	
	private bool isFading;
	
	public float count;
	
	// Use this for initialization
	void Start () {
		if(cylaviaSplash != null){
		cylaviaSplash.SetActiveRecursively(true);
		galbelorSplash.SetActiveRecursively(false);
		}
		AdWhirlBanner.GetInstance().SetVisible (false);
	}
	
	// Update is called once per frame
	void Update () {
		if(cylaviaSplash != null){
	if(count < 2.5f){		
		if(Input.GetMouseButtonDown(0))
		{count = 2.5f;}
	}
	
	if(count > 2.5f)
	{
	if(!isFading)
	{
		isFading = true;
		fadeScript.StartFade(Color.black, 1f);}}

	if(count > 3f )
	{
	if (isFading)
	{
		isFading = false;
		
		Destroy(cylaviaSplash);
		// Resetting count makes the second splash's 3 s and 4 s thresholds count from its own
		// start.
		count = 0;
		cylaviaSplash = null;
		
		
		galbelorSplash.SetActiveRecursively(true);
		fadeScript.StartFade(new Color(0,0,0,0), 1f);
		GetComponent<AudioSource>().Play();
		
	}}
		}
		else
		{
			if(count < 3f){		
		if(Input.GetMouseButtonDown(0))
		{count = 3f;}
	}
			if(count > 3f)
	{
	if(!isFading)
	{
		isFading = true;
		fadeScript.StartFade(Color.black, 1f);}}
			
		if(count >4f){
			Application.LoadLevel("Entrada");
		}
	}
	
	count += Time.deltaTime;
	}
	
	
	
}
