/*
 * Keeps one shared instance that spawns monster prefabs from Bixo by index. getInstance finds it
 * lazily if Start has not run yet, and any second instance destroys its own component in Start.
 */
using UnityEngine;

public class InstanciadorRemoto : MonoBehaviour {

	public GameObject[] Bixo;
	private static InstanciadorRemoto insancia;
	
	// Use this for initialization
	void Start () {
		if (insancia != null && insancia != this) {
			GameObject.Destroy(this);
		} else {
			insancia = this;
		}
		
	}
	
	public static InstanciadorRemoto getInstance(){
		
		if(!insancia){
			insancia = (InstanciadorRemoto) FindObjectOfType(typeof (InstanciadorRemoto));
		}
		
		return insancia;
	}
	
	public GameObject instancia(int Escolhido, Vector3 pos, Quaternion rot){
		return (GameObject)Instantiate(Bixo[Escolhido], pos, rot);
	}
	
	public int Lenght(){
		return Bixo.Length;
		
	}
}
