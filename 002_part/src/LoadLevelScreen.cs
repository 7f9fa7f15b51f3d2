/*
 * Builds a level's display name from the LEVEL string, so 3 gives "LEVEL 3".
 */
using UnityEngine;

public class LoadLevelScreen : MonoBehaviour {
	public static string GetLevelName(int level) {
		return Language.Get("LEVEL") + " " + level;
	}
}
