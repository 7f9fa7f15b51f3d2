// Stands in for the analytics service that World reports to: each event is logged with Debug.Log.
using UnityEngine;

public static class DarkNebulaMetrics {
	public static void StartLevel(int level, bool expert) {
		Debug.Log("Metrics: StartLevel " + level + (expert ? " expert" : ""));
	}

	public static void EndLevel(int level, bool expert) {
		Debug.Log("Metrics: EndLevel " + level + (expert ? " expert" : ""));
	}
}
