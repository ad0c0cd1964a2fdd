using UnityEngine;

/// <summary>
/// While its own panel is current and not moving, hides the logo and balls, scrolls itself upward
/// at vel per second back to 0 once it reaches limiteMAX, and moves the panel forward on any touch
/// or click; otherwise it shows the logo and balls.
/// </summary>
public class creditos : MonoBehaviour {
	public UIPanelManager m;
	public GameObject logo;
	public GameObject bolas;
	bool block = false;
	public int limiteMAX = 850;
	public int vel = 20;

	void Update () {
		
		if(m.CurrentPanel.name == gameObject.name && !m.CurrentPanel.IsTransitioning){
			
			logo.active = false;
			bolas.SetActiveRecursively(false);
			
			float yTest = transform.position.y;
			if( yTest >= limiteMAX ){
				yTest = 0;
			}
			Vector3 old = transform.position; 
			transform.position = new Vector3(old.x, yTest + vel * Time.deltaTime, old.z);
			
			if( Input.touchCount > 0 || Input.GetMouseButton(0) )
				m.MoveForward();
		}else{
			logo.active = true;
			bolas.SetActiveRecursively(true);				
		}
	}
}
