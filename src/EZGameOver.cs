/*
 * Runs the end-of-match screen: plays its sound, may show and slide in the message, then loads the
 * Menu scene after 8.5 seconds. The static contador survives scene loads, and EZVitoria resets it
 * to 1.
 */
using UnityEngine;

public class EZGameOver : MonoBehaviour {
	
	float tempo;
	public bool derrota;
	public GameObject mensagem;
	public Texture imagem;
	public static float contador=1;
	public AudioSource som;
	public int vezes=20;
	
	void Start () {
		Time.timeScale=1;
		som.volume=MAINSCRIPT.VOL;
		som.Play();
		if(derrota){
			// With vezes 20, defeats 1 to 19 hide the message and raise contador. The 20th defeat
			// shows it and resets the count.
			if(contador>=vezes){
				mensagem.SetActiveRecursively(true);
				contador=1;
			}else{
				mensagem.SetActiveRecursively(false);
				contador++;
			}
		}
	}
	void Update () {
		if(derrota&&mensagem.active){
			// Because the blend factor is tempo*1.5, the slide finishes after about 0.67 seconds
			// and then holds.
			mensagem.transform.position=Vector3.Lerp(new Vector3(1234.123f,190.5676f,96.82657f),new Vector3(1234.123f,155.5427f,96.82657f),tempo*1.5f);	
		}
		
		
		if(tempo>=8.5f){
			Application.LoadLevel("Menu");	
		}else{
			tempo+=Time.deltaTime;	
		}
	}
}
