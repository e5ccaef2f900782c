/*
 * On Start, turns the MeshFilter's mesh inside out by negating every normal and flipping every
 * triangle's winding, then gives the result to any MeshCollider.
 */
using UnityEngine;

/*
 * reverses face normals of attached mesh at run time
 */

[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour {
	private void Start() {
		MeshFilter filter = GetComponent(typeof (MeshFilter)) as MeshFilter;
		if (filter != null) {
			// Reading filter.mesh gives this object its own mesh instance, leaving the shared
			// asset unchanged.
			Mesh mesh = filter.mesh;
			
          	Vector3[] normals = mesh.normals;
			for (int i=0;i<normals.Length;i++)
				normals[i] = -normals[i];
			mesh.normals = normals;
			
			for (int m=0;m<mesh.subMeshCount;m++) {
				int[] triangles = mesh.GetTriangles(m);
				// Swapping the first two indices reverses the winding, e.g. (0,1,2) becomes
				// (1,0,2), so faces render from the other side.
				for (int i=0;i<triangles.Length;i+=3) {
					int temp = triangles[i + 0];
					triangles[i + 0] = triangles[i + 1];
					triangles[i + 1] = temp;
				}
				mesh.SetTriangles(triangles, m);
			}
		}
		if (GetComponent<MeshCollider>() != null)
			GetComponent<MeshCollider>().sharedMesh = filter.mesh;
	}
}
