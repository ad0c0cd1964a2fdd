/*
 * Edit-mode one-shot tool: when ativa is set, links the waypoints in w into a chain, renames and
 * tags them, drops each one onto the norte layer surface, and points the last one at loop.
 */
using System;
using UnityEngine;
[ExecuteInEditMode()]
public class WaypointControl : MonoBehaviour
{
	
	public Boolean ativa = false;
    public nextWay[] w;
    public int index;
    public nextWay loop;
    public float raio = .5f;
    private void Update ()
    {
      
        if (ativa) {
            index = 0;
            for (int i = 0; i < w.Length; i++) {
                if (i > 0) {
                    // Each waypoint leads forward to the next and back to the previous, and
                    // proximoater is cleared.
                    w[i - 1].proximoater = null;
                    w[i - 1].proximo = w[i].gameObject;
                    w[i].prev = w[i - 1].gameObject;
                }
                w[i].reduce = 0;
                w[i].name = "waypoint" + i;

                w[i].tag = "waypoint";

                RaycastHit hit;
                // Raising to 150 and casting 200 downward covers heights 150 to -50; a hit sets
                // the point raio above the surface, and a miss leaves it at 150.
                w[i].transform.position = new Vector3(w[i].transform.position.x, 150, w[i].transform.position.z);
                if (Physics.Raycast(w[i].transform.position, Vector3.down, out hit, 200, 1 << LayerMask.NameToLayer("norte"))) {
                    w[i].transform.position = new Vector3(hit.point.x, hit.point.y + raio, hit.point.z);
                }
                w[i].collider.isTrigger = true;

                // Overrides the earlier tag: waypoints 0 to 101 end Untagged and only later ones
                // keep waypoint.
                if (i < 102) {
                    w[i].tag = "Untagged";
                } else {
                    w[i].tag = "waypoint";
                }
                
                index = i;
            }
            // Closes the chain on loop; an empty w throws here.
            w[w.Length-1].proximoater = null;
            w[w.Length-1].proximo = loop.gameObject;
        }
        ativa = false;
    }
}
