using UnityEngine;

public class Loading {
	// The level the loading screen goes to; the trap screen prints it.
	public static string to;
}
