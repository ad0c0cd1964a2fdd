using UnityEngine;

public class Setup {
	// A level's time in seconds.
	public static float quarter0 = 60;
	// Below FPS_MIN no more bears are spawned once there are ursosmin of them.
	public static float FPS_MIN = 20;
	public static int ursosmin = 10;
}
