using UnityEngine;

public class Dashboard : MonoBehaviour {

	void abrir () {
        AchievementOF.mostrarAchievements();
	}

}
