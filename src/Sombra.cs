using UnityEngine;
/// <summary>
/// Start is empty, so this component has no behaviour at runtime or in the editor.
/// </summary>
[ExecuteInEditMode()]

public class Sombra : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	
}
