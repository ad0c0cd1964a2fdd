/*
 * Edit-mode tool with two one-shot flags. ativa rebuilds a parent holding numeroDeZombears random
 * prefabs, each scattered near a random child waypoint and set to follow rails toward it.
 * waypoints rebuilds a second parent holding instanciador copies on every fourth waypoint, each
 * facing back along the chain and told its waypoint. Both flags clear at the end of Update.
 */
using System;
using UnityEngine;
[ExecuteInEditMode()]
public class WaypointSpawnBears : MonoBehaviour
{
	
	public nextWay[] w;
	public int numeroDeZombears;
	public Boolean ativa = false;
    public Boolean waypoints = false;
    public GameObject[] bixos;
	public int index;
	public GameObject pai;
    public GameObject pai2;
	public GameObject instanciador;
	public float raio = 10f;
	
	
	
		 void Update ()
		{
			if(ativa)
			{
				
				index = 0;
				
				if (pai) {
                    // In edit mode Destroy cannot be used, so the old parent and its spawned
                    // children are removed at once with DestroyImmediate.
                    DestroyImmediate(pai);
                }
				 if (!pai) {
                    pai = new GameObject();
                }
				
				
				pai.name = "PlushZombie parent";
				
			
				
			 w=  this.gameObject.GetComponentsInChildren<nextWay>();
			for(int i = 0; i<numeroDeZombears; ++i)
			{
				
				GameObject o = (GameObject)Instantiate (bixos[UnityEngine.Random.Range(0,bixos.Length)]);
				o.transform.position += new Vector3(0,raio,0);
				// Integer Random.Range leaves out the maximum, so only waypoints 0–99 are picked
				// and at least 100 child waypoints are needed.
				nextWay n = w[UnityEngine.Random.Range(0,100)];
				
				o.GetComponent<zombie>().enabled = false;
				o.GetComponent<zombierail>().enabled = true;
				o.GetComponent<zombierail>().destino = n.gameObject;
				
				// Scatters within raio of the waypoint, then flattens to the waypoint's height.
				o.transform.position = UnityEngine.Random.insideUnitSphere*raio + n.transform.position;
				o.transform.position = new Vector3(o.transform.position.x,n.transform.position.y,o.transform.position.z);
				o.transform.parent = pai.transform;
				
				index = i;
				
			}
			}
            if(waypoints)
            {
                    index = 0;
                if (pai2) {
                    DestroyImmediate(pai2);
                }
                pai2 = new GameObject();


                pai2.name = "instanciadores parent";


                w = this.gameObject.GetComponentsInChildren<nextWay>();
                // j runs 7, 11, … 99, giving 24 spawners, so w needs at least 100 entries.
                for (int j = 7; j < 102; j += 4 ) {

                    GameObject o = (GameObject)Instantiate(instanciador, w[j].transform.position, w[j].transform.rotation);

                    o.transform.parent = pai2.transform;
                    // Uses the prev link, which WaypointControl sets.
                    o.transform.LookAt(w[j].prev.transform);


                    InstanciadorProximidade ip = o.GetComponent<InstanciadorProximidade>();
                    ip.waypoint = w[j];

                }
            }

            waypoints = false;
			ativa = false;
		}
	
}
