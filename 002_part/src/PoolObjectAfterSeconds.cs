/*
 * Returns this object's Entity to ObjectPool once secondsToLive have passed since Start; without
 * an Entity it does nothing.
 */
using UnityEngine;

public class PoolObjectAfterSeconds : MonoBehaviour {
	
	public float secondsToLive=1;
	
	private float _started;
	private Entity _entity;
	
	void Start () {
		_started = Time.time;
		_entity = GetComponent<Entity>();
	}
	
	void Update () {
		if ((_started+secondsToLive)<Time.time && _entity != null) {
			ObjectPool.instance.PoolObject(_entity);
		}
	}
}
