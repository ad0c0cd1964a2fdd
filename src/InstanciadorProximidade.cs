/*
 * Spawns groups of monsters near this object while trem is within distanciammax, at most one group
 * per 8 seconds spent in range, and destroys itself once trem comes closer than distanciamin.
 * Spawned monsters lose their zombie component and follow the rail from the previous waypoint.
 */
using UnityEngine;

public class InstanciadorProximidade : MonoBehaviour {

	public float tempo;
	public float distanciammax;
	public float distanciamin;
	private int Escolhido = 5;
	public Transform trem;
	
	public nextWay waypoint;
	public int quantos = 1;
	
	// Use this for initialization
	void Start () {
		// Starting at 8 lets the first group spawn as soon as trem comes into range.
		tempo = 8;
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		// Skips the whole step while the frame rate is below Setup.FPS_MIN and ursos has reached
		// Setup.ursosmin. A similar test can also cut a group short.
		if (performance.fps < Setup.FPS_MIN && Gameplay.ursos >= Setup.ursosmin) return;
		float distancia = Vector3.Distance(trem.position, this.transform.position);
		
		if(distancia <distanciamin){
			Destroy(gameObject);
			return;
		}
		if(distancia <distanciammax){
			
		
			if(tempo >= 8){
				tempo = 0;	
				Escolhido = Random.Range(0, InstanciadorRemoto.getInstance().Lenght());
				for (int i=0; i<quantos && (performance.fps > Setup.FPS_MIN || Gameplay.ursos < Setup.ursosmin); i++) {
					// Offsets each monster by up to 10 units on the horizontal plane.
					Vector2 desvio = Random.insideUnitCircle * 10;
					Vector3 pos = this.transform.position + new Vector3 (desvio.x, 0, desvio.y);
					GameObject monstro = InstanciadorRemoto.getInstance ().instancia (Escolhido, pos, transform.rotation);
					Destroy (monstro.GetComponent<zombie> ());
					zombierail seguidor = monstro.GetComponent<zombierail> ();
					seguidor.destino = waypoint.prev.gameObject;
					seguidor.enabled = true;
				}
			}else{
				tempo +=Time.deltaTime;
			}
		
		}
		
	}
}
