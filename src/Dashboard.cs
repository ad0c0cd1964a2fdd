/*
 * Opens the achievements display through Achievement.mostrarAchievements.
 */
using UnityEngine;

public class Dashboard : MonoBehaviour {

	void abrir () {
        Achievement.mostrarAchievements();
	}

}
