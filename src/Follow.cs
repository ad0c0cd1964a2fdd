/*
 * While vida is positive, each physics step moves this object back by the offset of junta from
 * juntapai and turns it toward that offset.
 */
using UnityEngine;
	
public class Follow : MonoBehaviour {
	
	public Transform juntapai;
	public Transform junta;
	public float speed;
	float mindist = 0;
	
	void Start () {
		junta.position=juntapai.position;
	}
	
	void FixedUpdate () {
		if(Gameplay.vida>0){
				Debug.DrawLine(juntapai.position,junta.position);
				Vector3 desvio=junta.position-juntapai.position;
				if(Time.timeScale>0)
					transform.position -= desvio;
			Quaternion look=Quaternion.LookRotation(desvio.normalized);
			Quaternion dest=Quaternion.Slerp(transform.rotation,look,Time.fixedDeltaTime*speed*0.8f);
			// The second Slerp turns further toward look, so each step turns more.
			dest=Quaternion.Slerp(dest,look,Time.fixedDeltaTime*speed*0.8f);
			transform.rotation=dest;
		}
	}
}
