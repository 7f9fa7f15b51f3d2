using UnityEngine;

/// <summary>
/// The player's saved settings, kept in PlayerPrefs and saved when set. Stars are 0 none, 1 bronze,
/// 2 silver and 3 gold.
/// </summary>
public class UserSettings {
	public static readonly UserSettings I = new UserSettings();

	public bool expert = PlayerPrefs.GetInt("Expert") == 1;

	public int GetLevelStar(int level, bool expert) {
		return PlayerPrefs.GetInt((expert ? "StarExpert" : "Star") + level);
	}

	public bool GetIsAllGold(int first, int last, bool expert) {
		for (int level = first; level <= last; level++) {
			if (GetLevelStar(level, expert) != 3) return false;
		}
		return true;
	}

	public bool GetHasShownYouAreGood() {
		return PlayerPrefs.GetInt("HasShownYouAreGood") == 1;
	}

	public void SetHasShownYouAreGood(bool shown) {
		SetFlag("HasShownYouAreGood", shown);
	}

	public void SetPostResults(bool post) {
		SetFlag("PostResults", post);
	}

	/// <summary>
	/// The first level with no star at the current difficulty, else the last level.
	/// </summary>
	public int GetMaxSelectableLevel() {
		for (int level = 1; level <= 10; level++) {
			if (GetLevelStar(level, expert) == 0) return level;
		}
		return 10;
	}

	private static void SetFlag(string key, bool on) {
		PlayerPrefs.SetInt(key, on ? 1 : 0);
		PlayerPrefs.Save();
	}
}
