using UnityEngine;

public class canhao {
	// True while the cannon is loading a shot.
	public static bool carregando;
}
