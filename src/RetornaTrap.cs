using UnityEngine;

public class RetornaTrap : MonoBehaviour {
	public UIPanelBase loading;
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Same as Retorna, but with destino 6 instead of 3.
			NewLoading.destino = 6;
			Application.LoadLevel("LoadingEZ");
		}
	}
}
