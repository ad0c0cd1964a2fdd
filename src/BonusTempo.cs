using UnityEngine;

public class BonusTempo {
	// ativo while the time bonus slows the bears; spawned while one is on the field.
	public static bool ativo;
	public static bool spawned;
}
