using UnityEngine;

/// <summary>
/// The music object that lives through scene loads until Destruir removes it.
/// </summary>
public class MusicEterna : MonoBehaviour {
	
	static MusicEterna musica;
	
	void Awake () {
		musica = this;
		DontDestroyOnLoad(gameObject);
	}
	
	// Destroys the music object, when there is one.
	public static void Destruir(){
		if(musica != null){
			Destroy(musica.gameObject);
			musica = null;
		}
	}
}
