using System.Collections.Generic;
using UnityEngine;
using Utils;

/// <summary>
/// The leaderboards kept on this device, one list per level and difficulty.
/// </summary>
public class LocalLeaderboard {
	/// <summary>
	/// The saved entries, fastest first; a new empty list when nothing is saved.
	/// </summary>
	public List<LeaderboardEntryVO> GetList(bool expert, int level) {
		var list = new List<LeaderboardEntryVO>();
		var saved = FugaJSON.jsonDecode(PlayerPrefs.GetString((expert ? "LeaderboardExpert" : "Leaderboard") + level)) as List<object>;
		if (saved != null) {
			foreach (object entry in saved) {
				list.Add(LeaderboardEntry.Deserialize((Dictionary<string, object>)entry));
			}
		}
		list.Sort((a, b) => a.time.CompareTo(b.time));
		return list;
	}
}
