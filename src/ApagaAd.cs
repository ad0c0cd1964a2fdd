using UnityEngine;

public class ApagaAd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides both banners and stops their alternation when this scene starts. In the editor it
		// has no effect.
		ControleBanners.SetVisible(false);
	}
}
