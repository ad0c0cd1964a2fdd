using UnityEngine;

public class BonusNuclear {
	// True while a nuke bonus is on the field, so no second one drops.
	public static bool spawned;
}
