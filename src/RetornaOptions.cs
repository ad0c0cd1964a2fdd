/*
 * Escape from creditos or resetpanel brings in the empty panel; from empty it loads LoadingEZ with
 * destino 3; other panels ignore it.
 */
using UnityEngine;

public class RetornaOptions : MonoBehaviour {
	
	public UIPanelManager panelManager;
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(panelManager.CurrentPanel.name == "creditos"|| panelManager.CurrentPanel.name == "resetpanel") {
				panelManager.BringIn("empty");
			} else if(panelManager.CurrentPanel.name == "empty") {
				NewLoading.destino = 3;
				Application.LoadLevel("LoadingEZ");
			}
		}
	}
}
