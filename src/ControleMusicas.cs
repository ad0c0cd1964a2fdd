using UnityEngine;

public class ControleMusicas {
	// The music state; the trap screen sets it to 0.
	public static int Estado;
}
