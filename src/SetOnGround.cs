/*
 * Editor helper: ticking activate drops each listed transform straight down onto the first
 * collider below it, then lowers it further by offset.
 */
using UnityEngine;

public class SetOnGround : MonoBehaviour {

	public Transform[] transforms;
	public bool activate;
	public float offset;

	void OnDrawGizmos(){
		if(activate){
			activate = false;
			RaycastHit hit;
			foreach(Transform t in transforms){
				if(Physics.Raycast(t.position,Vector3.down, out hit)){
					if(hit.collider!=null){
						t.position = hit.point;
						t.position += Vector3.down*offset;

					}
				}
			}
		}
	}
}
