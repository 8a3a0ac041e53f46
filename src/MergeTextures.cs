/*
 * Editor tool, driven by inspector checkboxes in OnDrawGizmos, that finds which vertices of one
 * mesh fall inside the world-space XY bounds of another. Setting apply builds a MeshRect from the
 * vertices of mfToAdd and collects the mainMF vertices lying inside it. It then locates the
 * UV-corner vertices of the main mesh through GetUvRect and VertRect. Setting draw shows the
 * bounds as a red wire box and the matched vertices as green spheres, while next steps vertIndex.
 */
using UnityEngine;
using System.Collections.Generic;

public class MergeTextures : MonoBehaviour {
	public Texture2D mainTexture;
	public MeshFilter mainMF;
	public Texture2D textureToAdd;
	public MeshFilter mfToAdd;
	public bool apply;
	MeshRect meshRect;
	Vector3[] verticesInRect;

	void Start () {
	
	}

	public bool draw;
	public float verRad = 0.1f;
	public bool next;
	public int vertIndex;
	void OnDrawGizmos(){
		if(next){
			next = false;
			Mesh mesh = mainMF.sharedMesh;
			// vertIndex stops at vertexCount, one past the last valid index.
			if(vertIndex<mesh.vertexCount){
				vertIndex++;
				}
		}
		if(apply){
			// Each flag is cleared as soon as it is read, so one click runs its action once.
			apply = false;
			//Build uv rect for main texture
			Mesh mainMesh = mainMF.sharedMesh;
			Vector3 mainMeshPos = mainMF.transform.position;

			Mesh mfMesh = mfToAdd.sharedMesh;
			Vector3 mfPos = mfToAdd.transform.position;

			meshRect = new MeshRect();
			// Only the transform position is added to vertex positions; rotation and scale are not
			// applied.
			meshRect.GetRectBorders(mfMesh.vertices, mfPos);
			verticesInRect = meshRect.GetVerticesInRect(mainMesh.vertices, mainMeshPos);


			int[] mainUVRectVertices = GetUvRect(mainMesh);
			VertRect mainVertRect = new VertRect();
			mainVertRect.GetRectBorders(mainUVRectVertices, mainMesh);
		}
		if(draw){
			Gizmos.color = Color.red;
			if(meshRect!=null){
				// The box centre is the midpoint of the bounds, with depth 1 at the z of mfToAdd;
				// e.g. left 0 and right 4 give centre x 2 and width 4.
				Gizmos.DrawWireCube(new Vector3((meshRect.left + meshRect.right)/2, (meshRect.top + meshRect.bottom)/2, mfToAdd.transform.position.z),
					new Vector3(meshRect.right - meshRect.left, meshRect.top - meshRect.bottom, 1));
			}
			if(verticesInRect!=null){
				Gizmos.color = Color.green;
				for(int i =0; i < verticesInRect.Length; i++){
					Gizmos.DrawSphere(verticesInRect[i],verRad);
				}
			}
		}
	}

	/// <summary>
	/// Returns the indices of vertices whose UV equals one of the four unit-square corners, using
	/// Unity's Vector2 ==, which tolerates tiny float error.
	/// </summary>
	public int[] GetUvRect(Mesh mesh){
		List<int> VerticesInRect = new List<int>();
		Vector3[] vertices = mesh.vertices;
		for(int i =0; i < vertices.Length; i++){
			if(mesh.uv[i] == Vector2.zero || 
			   mesh.uv[i] == Vector2.one ||
			   mesh.uv[i] == new Vector2 (1,0) ||
			   mesh.uv[i] == new Vector2 (0, 1)){
				VerticesInRect.Add(i);
			}
		}
		return VerticesInRect.ToArray();
		}

	public class VertRect{
		int leftTop;
		int leftBot;
		int rightTop;
		int rightBot;

		public VertRect(){}

		/// <summary>
		/// The four corners are indices into verticesToCheck, not into the mesh, and all of them
		/// start at the first entry.
		/// </summary>
		public void GetRectBorders(int[] verticesIndexes, Mesh mesh){
			Vector3 start = Vector3.zero;
			Vector3[] verticesToCheck = new Vector3[verticesIndexes.Length];
			for(int i =0; i < verticesToCheck.Length; i++){
				verticesToCheck[i] = mesh.vertices[verticesIndexes[i]];
				start = verticesToCheck[i];
				if(i==0){
					leftTop = leftBot = rightTop = rightBot = i;
				}else{
					// A corner moves only when a vertex beats it on both axes at once, so e.g.
					// (0,5) replaces (1,4) as left-top, but (0,3) does not.
					if(start.x < verticesToCheck[leftTop].x && start.y > verticesToCheck[leftTop].y){
						leftTop = i;
					}
					if(start.x > verticesToCheck[rightTop].x && start.y > verticesToCheck[rightTop].y){
						rightTop = i;
					}
					if(start.x < verticesToCheck[leftBot].x && start.y < verticesToCheck[leftBot].y){
						leftBot = i;
					}
					if(start.x > verticesToCheck[rightBot].x && start.y < verticesToCheck[rightBot].y){
						rightBot = i;
					}
				}
			}
		}
	}

	public class MeshRect{
		public float left;
		public float right;
		public float top;
		public float bottom;

		public MeshRect(){}
		
		/// <summary>
		/// Builds the axis-aligned XY bounds of the vertices shifted by parentPos, with the first
		/// vertex seeding all four edges; an empty array leaves them at zero.
		/// </summary>
		public void GetRectBorders(Vector3[] vertices, Vector3 parentPos){
			Vector3 start = Vector3.zero;
			for(int i =0; i < vertices.Length; i++){
				start = vertices[i] + parentPos;
				if(i==0){
					left=right = start.x;
					top = bottom =start.y;
				}else{
					if(start.x < left){
						left = start.x;
					}
					if(start.x > right){
						right = start.x;
					}
					if(start.y > top){
						top = start.y;
					}
					if(start.y < bottom){
						bottom = start.y;
					}
				}
			}
		}

		public Vector3[] GetVerticesInRect(Vector3[] vertices, Vector3 parentPos){
			List<Vector3> verticesInRect = new List<Vector3>();
			Vector3 curVertices = Vector3.zero;
			for( int i = 0; i < vertices.Length; i++){
				curVertices = vertices[i] + parentPos;
				// The bounds are inclusive on every side and z is not checked, so a vertex at any
				// depth passes.
				if(curVertices.x <= right && curVertices.x >= left && curVertices.y <=top && curVertices.y >= bottom){
					verticesInRect.Add(curVertices);
				}
			}
			return verticesInRect.ToArray();
		}
	}
}
