/*
 * Once a current panel exists, moves forward index times, then disables itself so this runs once.
 */
using UnityEngine;

public class pickpannel : MonoBehaviour {
	public UIPanelManager manager;
	public static int index = 0;

	void Start () {
		Time.timeScale = 1;
	}
	
	void Update () {
	
		if (manager.CurrentPanel != null){
			for (int i = 0; i < index; i++) {
				manager.MoveForward();
			}
			
			enabled = false;
		}
	}
}
