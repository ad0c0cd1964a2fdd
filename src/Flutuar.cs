/*
 * Holds a body at a hover height while gravity is off, casting down against the direction and edge
 * layers. Over an edge it turns gravity on, which disables this script the next frame.
 */
using UnityEngine;

public class Flutuar : MonoBehaviour {
	
	public float alturamin, alturamax, distanciadedecida;
	public string anim;
	GameObject castelo;
	int angulo;
	
	void Start(){
		castelo=GameObject.Find("castelo");
	}
	
	
	void Update () {
		enabled = !rigidbody.useGravity;
		angulo++;
		
		if(angulo>=360)
			angulo-=360;
				
		float sen = Mathf.Sin(angulo*Mathf.Deg2Rad);
		RaycastHit hit;		
		int norte=1<<LayerMask.NameToLayer("norte");
		int sul=1<<LayerMask.NameToLayer("sul");
		int leste=1<<LayerMask.NameToLayer("leste");
		int oeste=1<<LayerMask.NameToLayer("oeste");
		int bordas=1<<LayerMask.NameToLayer("bordas");
		int camadas= norte | sul | leste | oeste| bordas;
		if(Physics.Raycast(transform.position, Vector3.down,out hit,100,camadas)){
			if(LayerMask.LayerToName(hit.collider.gameObject.layer)=="bordas"){
				rigidbody.useGravity=true;
				rigidbody.drag=0;
			}else{
				float frentedecida=alturamax;
				float dist=Vector3.Distance(transform.position,castelo.transform.position);
				// Lerp clamps, so the target height is alturamin at the castle and stays at
				// alturamax from distanciadedecida outward.
				frentedecida=Mathf.Lerp(alturamin,alturamax,dist/distanciadedecida);
				float valor=frentedecida -hit.distance;
				Vector3 pos= transform.position;
				// Adding valor sets the ground gap to the target. The bob adds 0.5 when sin is 0
				// and nothing at |sin| 1, repeating every 180 frames.
				transform.position = new Vector3(pos.x, pos.y +Mathf.SmoothStep(valor+0.5f,valor,Mathf.Abs(sen)),pos.z);
			}
		}else{
			print("nao bateu");
		}
	}
}
