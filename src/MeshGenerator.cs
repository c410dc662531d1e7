using UnityEngine;

/// <summary>
/// Driven by MeshManager rather than by the engine. start gives its object the mesh it generates
/// into; nothing commands it to draw, so the per-frame calls have nothing to do.
/// </summary>
[System.Serializable]public class MeshGenerator : MonoBehaviour {

	public Mesh mesh;

	public void start(){
		MeshFilter filter = gameObject.AddComponent(typeof(MeshFilter)) as MeshFilter;
		mesh = new Mesh();
		filter.mesh = mesh;
	}

	public void update(){
	}

	public void fixedUpdate(){
	}

	public void lateUpdate(){
	}
}
