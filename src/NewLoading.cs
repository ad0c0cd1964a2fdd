using UnityEngine;

public class NewLoading {
	// Where the loading scene goes next, set before "LoadingEZ" loads.
	public static int destino;
}
