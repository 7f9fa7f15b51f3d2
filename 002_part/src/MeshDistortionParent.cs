/*
 * At Start, gives every active object in this hierarchy that has a MeshRenderer a MeshDistortion,
 * unless it already has one.
 */
using UnityEngine;

public class MeshDistortionParent : MonoBehaviour {

	void Start () {
		foreach (MeshRenderer r in GetComponentsInChildren<MeshRenderer>()) {
			if (r.gameObject.GetComponent<MeshDistortion>() == null) {
				r.gameObject.AddComponent<MeshDistortion>();
			}
		}
	}
}
