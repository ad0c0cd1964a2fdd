using UnityEngine;

public class Tab3D : MonoBehaviour {

	public UIPanelManager manager;
	public UIPanelBase b;
	private Vector3 scale;
	private bool enlarged = false;
	// Use this for initialization
	void Start () {
		// Cached before any scaling so Update can restore the exact original size.
		scale = transform.localScale;
		
		// Screens narrower than 500 pixels get the parent and grandparent rotated and moved to a
		// fixed layout.
		if(Screen.width<500)
		{
			//NEW ADS BANNER CODE - HIDES THE BANNER AT THE END OF LEVEL SO THAT THERE ARE NO TOUCH ISSUE WITH NEW SCENE
			ControleBanners.SetVisible(false);
			
			transform.parent.Rotate(0, 0, -90);
			transform.parent.parent.rotation = Quaternion.Euler(0, 0, 90);
			
			
			transform.parent.parent.localPosition = new Vector3(-71.07197f,7.716888f,-119.9659f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// enlarged limits the write to the frames where the panel becomes current or stops being
		// current; a scale of 1 becomes 1.2.
		if(manager.CurrentPanel == b && !enlarged)
		{
			transform.localScale = scale * 1.2f;
			enlarged = true;
		}
		else if(manager.CurrentPanel != b && enlarged)
		{
			transform.localScale = scale;
			enlarged = false;
		}
	}
}
