/*
 * Escape from any panel but 0 brings in panel 0; from panel 0 it loads LoadingEZ with destino 3;
 * index -1 ignores Escape.
 */
using UnityEngine;

public class Retorna2 : MonoBehaviour
{
	public UIPanelBase loading;
	public UIPanelManager manager;
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if(manager.CurrentPanel.index== -1)
				return;
			
			if(manager.CurrentPanel.index == 0)
			{
			NewLoading.destino = 3;
			Application.LoadLevel("LoadingEZ");
			}
			else
			manager.BringIn(0);
		}
	}
}
