/*
 * Renders one leaderboard row and converts row data to and from string dictionaries for JSON.
 * SetEntry places the row by its zero-based position, alternates the background sprite and hides
 * every field for a blank entry.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LeaderboardEntry : MonoBehaviour
{
	public GameObject GfxBackground;
	public GameObject GfxStar;
	public GameObject GfxName;
	public GameObject GfxTime;
	public GameObject GfxDate;
	
	public void SetEntry(LeaderboardEntryVO entry, int position)
	{	
		// Rows sit 36 units apart, starting at -18; position 2 gives y = -18 - 72 = -90.
		transform.localPosition = new Vector3(0, -18f + position*-36f, 0);
		
		if(position % 2 == 0)
		{
			GfxBackground.GetComponentInChildren<tk2dSprite>().spriteId = 
				GfxBackground.GetComponentInChildren<tk2dSprite>().GetSpriteIdByName("LeaderboardEven");
		}
		else
		{
			GfxBackground.GetComponentInChildren<tk2dSprite>().spriteId = 
				GfxBackground.GetComponentInChildren<tk2dSprite>().GetSpriteIdByName("LeaderboardOdd");
		}

		// A null or empty name marks a padding row; its background still shows.
		bool validEntry = !string.IsNullOrEmpty(entry.name);
		GfxName.renderer.enabled = validEntry;
		GfxTime.renderer.enabled = validEntry;
		GfxDate.renderer.enabled = validEntry;
		GfxStar.renderer.enabled = validEntry;

		if (!validEntry)
			return;

		// The rank shown is position plus one, so position 0 reads "1. name".
		GfxName.GetComponentInChildren<SimpleText>().SetText(string.Format("{0}. {1}", position+1, entry.name));
		GfxTime.GetComponentInChildren<SimpleText>().SetText(LevelCompleteTimeSection.ToTimeString(entry.time));
		GfxDate.GetComponentInChildren<SimpleText>().SetText(string.Format("^5{0}, {1}", entry.date.ToString("m"), entry.date.Year));
		
		if(entry.expert)
		{
			GfxStar.GetComponentInChildren<tk2dSprite>().spriteId = 
				GfxStar.GetComponentInChildren<tk2dSprite>().GetSpriteIdByName("SkillstarsExpert/" + entry.star);
		}
		else
		{
			GfxStar.GetComponentInChildren<tk2dSprite>().spriteId = 
				GfxStar.GetComponentInChildren<tk2dSprite>().GetSpriteIdByName("Skillstars/" + entry.star);
		}
	}

	/// <summary>
	/// Every field is stored as a string. A missing key throws KeyNotFoundException and a
	/// non-string value throws InvalidCastException. Parsing here and formatting in Serialize both
	/// use the current culture, so a round trip holds under the same culture.
	/// </summary>
	public static LeaderboardEntryVO Deserialize(Dictionary<string, object> data)
	{
		var e = new LeaderboardEntryVO();
		e.date = DateTime.Parse((string)data["date"]);
		e.name = (string)data["name"];
		e.time = float.Parse((string)data["time"]);
		e.star = int.Parse((string)data["star"]);
		e.expert = bool.Parse((string)data["expert"]);
		return e;
	}

	public static Dictionary<string, object> Serialize(LeaderboardEntryVO e)
	{
		var data = new Dictionary<string, object>();
		data["date"] = e.date.ToString();
		data["name"] = e.name;
		data["time"] = e.time.ToString();
		data["star"] = e.star.ToString();
		data["expert"] = e.expert.ToString();
		return data;
	}
}
