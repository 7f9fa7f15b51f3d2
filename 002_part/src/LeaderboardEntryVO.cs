using System;

/// <summary>
/// One leaderboard entry; star is the sprite frame, 0 to 2. An entry with no name is a padding row.
/// </summary>
public class LeaderboardEntryVO {
	public string name;
	public float time;
	public int star;
	public bool expert;
	public DateTime date;
}
