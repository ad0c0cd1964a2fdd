/*
 * On Escape, sets NewLoading.destino to 3 and loads the LoadingEZ level.
 */
using UnityEngine;

public class Retorna : MonoBehaviour {
	public UIPanelBase loading;
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			NewLoading.destino = 3;
			Application.LoadLevel("LoadingEZ");
		}
	}
}
