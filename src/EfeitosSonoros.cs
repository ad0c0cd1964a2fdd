/*
 * Plays sound effects by index through a static instance set in Start. A missing clip is loaded
 * from Resources using the path at the same index in nefeitos. While fonte is busy, the clip plays
 * at the origin at SFX volume instead.
 */
using UnityEngine;

public class EfeitosSonoros : MonoBehaviour {
	
	public AudioSource fonte;
	public AudioClip[] efeitos;
	public static string[] nefeitos={"efeitos/ursinho_morrendo_1",
										"efeitos/ursinho_morrendo_2",
										"efeitos/bola_simples",
										"efeitos/bola_controlavel",
										"efeitos/bola_venenosa",
										"efeitos/bola_assassina",
										"efeitos/bola_tripla",
										"efeitos/bola_bomba",
											"efeitos/tictac",
											"efeitos/tumtum",
											"efeitos/moedinha2"};
	
											static EfeitosSonoros instancia;
	
	/// <summary>
	/// Returns null until some instance's Start has run.
	/// </summary>
	public static EfeitosSonoros getInstance(){
		return(instancia);	
	}
	
	void Start () {
		instancia=this;
		fonte.volume=MAINSCRIPT.SFX;
	}
	
	public void Playsound(int i){
		if(efeitos[i]==null)
			efeitos[i]=(AudioClip)Resources.Load(nefeitos[i]);
		if(fonte.isPlaying){
			AudioSource.PlayClipAtPoint(efeitos[i],Vector3.zero,MAINSCRIPT.SFX);
		}else
			fonte.PlayOneShot(efeitos[i]);
	}
}
