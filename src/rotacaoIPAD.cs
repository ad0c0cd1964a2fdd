/*
 * Survives level loads and, each physics step, turns the screen to match the device when it is
 * held in either landscape orientation; other orientations leave the screen as it is.
 */
using UnityEngine;



public class rotacaoIPAD:MonoBehaviour {

	void Start() {
		DontDestroyOnLoad(this);
	}


	void FixedUpdate(){
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft) 
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			
		}
		
		if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight) 
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
	}


	}
