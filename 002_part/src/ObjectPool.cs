using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour {
	public static ObjectPool instance;

	private readonly List<Entity> _pooled = new List<Entity>();

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// Deactivates the entity's object and keeps it.
	/// </summary>
	public void PoolObject(Entity entity) {
		entity.gameObject.active = false;
		_pooled.Add(entity);
	}
}
