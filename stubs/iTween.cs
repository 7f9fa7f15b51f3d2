// Stands in for iTween (outside code): Hash, and MoveTo as this project calls it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 _from, _to;
	float _time, _elapsed, _lastRealtime;
	bool _ignoreTimeScale;
	string _oncomplete;

	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves the object to "position" over "time" seconds (real time with "ignoretimescale"), then
	/// sends "oncomplete" to it.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween._from = target.transform.position;
		tween._to = (Vector3)args["position"];
		tween._time = args.ContainsKey("time") ? (float)args["time"] : 1;
		tween._ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween._oncomplete = args["oncomplete"] as string;
		tween._lastRealtime = Time.realtimeSinceStartup;
	}

	void Update() {
		_elapsed += _ignoreTimeScale ? Time.realtimeSinceStartup - _lastRealtime : Time.deltaTime;
		_lastRealtime = Time.realtimeSinceStartup;
		float n = _time > 0 ? Mathf.Clamp01(_elapsed / _time) : 1;
		transform.position = _from + (_to - _from) * n;
		if (n < 1) return;
		Destroy(this);
		if (_oncomplete != null) gameObject.SendMessage(_oncomplete);
	}
}
