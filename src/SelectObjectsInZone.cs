/*
 * Editor helper driven by inspector checkboxes. Setting select adds to selectedObjects each static
 * MeshRenderer whose pivot lies inside the box collider's extent, and deactivates every other
 * static one. Setting toggleSelection flips the renderers' enabled state, and setStatic marks them
 * static.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectObjectsInZone : MonoBehaviour {
	public List<MeshRenderer> selectedObjects = new List<MeshRenderer>();
	BoxCollider boxCollider;
	public bool select;
	public bool toggleSelection;
	public bool setStatic;

	void OnDrawGizmosSelected () {
		if(select){
			select =false;
			if(boxCollider == null){
				boxCollider = GetComponent<BoxCollider>();
			}
			if(boxCollider !=null){
				MeshRenderer[] meshRenderers = (MeshRenderer[])FindObjectsOfType(typeof(MeshRenderer));
				// The box uses this transform's position and the collider's size only, without its
				// center, rotation or scale; e.g. position x 10 and size 4 give left 8 and right
				// 12.
				float left = transform.position.x - (boxCollider.size.x/2);
				float right = transform.position.x + (boxCollider.size.x/2);
				float top = transform.position.y + (boxCollider.size.y/2);
				float bottom = transform.position.y - (boxCollider.size.y/2);
				float back = transform.position.z + (boxCollider.size.z/2);
				float forward = transform.position.z - (boxCollider.size.z/2);

				for(int i =0; i < meshRenderers.Length; i++){
					// Renderers on non-static objects are left untouched.
					if(meshRenderers[i].gameObject.isStatic){
						Vector3 pos = meshRenderers[i].transform.position;
						if(!(pos.x >= left && pos.x <= right && pos.y <= top && pos.y >= bottom && pos.z <= back && pos.z >= forward)){
							meshRenderers[i].gameObject.SetActive(false);
						}else{
							// A renderer already listed is not added again, so toggleSelection
							// flips each one once.
							if(!selectedObjects.Contains(meshRenderers[i])){
								selectedObjects.Add(meshRenderers[i]);
							}
						}
					}
				}

			}

		}
		if(toggleSelection){
			toggleSelection = false;
			foreach(MeshRenderer m in selectedObjects){
				m.enabled = !m.enabled;
			}
		}
		if(setStatic){
			setStatic = false;
			foreach(MeshRenderer m in selectedObjects){
				m.gameObject.isStatic = true;
			}
		}
	}
}
