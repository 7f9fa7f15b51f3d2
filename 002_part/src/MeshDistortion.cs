/*
 * Jitters a mesh's vertices in X and Z by World.distortion on each World update while the object
 * is visible. It restores the cached original vertices once distortion drops under 0.1. The
 * visibility callbacks add and remove VerticesUpdate on World.SignalUpdate.
 */
using UnityEngine;

public class MeshDistortion : MonoBehaviour {
	
	private MeshFilter _mesh;
	private Vector3[] _vertices;
	private Vector3[] _tmpVertices;
	private float _lastDistortion;
	
	private void Awake() {
		_mesh = GetComponent<MeshFilter>();
		_vertices = _mesh.sharedMesh.vertices;
		_tmpVertices = new Vector3[_vertices.Length];
	}

	private void OnDisable() {
		World.SignalUpdate -= VerticesUpdate;
	}

	private void OnBecameVisible() {
		World.SignalUpdate += VerticesUpdate;
	}

	private void OnBecameInvisible() {
		World.SignalUpdate -= VerticesUpdate;
	}

	public void Release() {
		VerticesUpdate();
		_vertices = null;
		_mesh = null;
		enabled = false;
	}
		
	private void VerticesUpdate() {
		float d = World.distortion;
		
		if (d < 0.1f) {
			// Zero marks the mesh as already restored, so later low-distortion updates skip the
			// write.
			if (_lastDistortion == 0) {
				return;
			} else {
				_lastDistortion = 0;
				_mesh.sharedMesh.vertices = _vertices;
			}
		} else {
			_lastDistortion = d;
			for (int c = 0; c < _vertices.Length; c++) {
				// Example: with d = 0.4, x and z each move by up to 0.2 either way, while y is
				// kept.
				_tmpVertices[c].x = _vertices[c].x + (Random.value-0.5f)*d;
				_tmpVertices[c].y = _vertices[c].y;
				_tmpVertices[c].z = _vertices[c].z + (Random.value-0.5f)*d;
			}
			_mesh.sharedMesh.vertices = _tmpVertices;
		}		
	}
}
