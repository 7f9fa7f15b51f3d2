using System.Collections;
using UnityEngine;

/// <summary>
/// Works out the run's star from Result and begins its sections one after the other.
/// </summary>
public class LevelCompleteScreen : MonoBehaviour {
	/// <summary>
	/// The last level's results, filled by World before this scene loads.
	/// </summary>
	public static class Result {
		public static float CompletionTime;
		public static int LevelNum;
		public static int OrbsOnLevel;
		public static int PlayerLostShields;
		public static int PlayerLivesLost;
		public static int OrbsCollected;
		public static bool Expert;
	}

	IEnumerator Start() {
		StarValue star = StarValue.Bronze;
		if (Result.PlayerLivesLost == 0) {
			star = Result.PlayerLostShields == 0 && Result.OrbsCollected >= Result.OrbsOnLevel ? StarValue.Gold : StarValue.Silver;
		}
		// The sections' own Start runs first, as it may change their durations.
		yield return null;
		foreach (LevelCompleteSection section in GetComponentsInChildren<LevelCompleteSection>()) {
			section.StarResult = star;
			section.startTime = Time.time;
			yield return new WaitForSeconds(section.animationDuration);
		}
	}
}
