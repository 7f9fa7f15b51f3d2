using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A level object that freezes, disabled and handed to World, while it is out of the camera window's
/// reach; World defrosts it when the window comes near.
/// </summary>
public class Entity : MonoBehaviour, IFreezable {
	void Update() {
		if (World.IsFrozen(transform.position.z)) {
			enabled = false;
			World.AddToFrozenObjects(this);
		}
	}

	public void Defrost() {
		enabled = true;
	}
}
