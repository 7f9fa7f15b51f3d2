/*
 * Checks the leaderboard screen against entries saved straight into PlayerPrefs as JSON. It covers
 * rows sorted fastest first and padded to four, flipping level and difficulty, drag scrolling with
 * spring-back, and the entry format's round trip. Save writes the stored lists the screen reads,
 * and Rows collects the row components under GfxContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utils;
using Xunit;

public class LeaderboardTests {
	static void Save(string key, params (string name, float time)[] entries) {
		// Every entry gets star 1 and a fixed date. The expert flag follows the key, so
		// "LeaderboardExpert3" stores expert entries for level 3.
		var list = entries.Select(e => (object)LeaderboardEntry.Serialize(new LeaderboardEntryVO { name = e.name, time = e.time, star = 1, expert = key.Contains("Expert"), date = new DateTime(2026, 12, 1) })).ToList();
		PlayerPrefs.SetString(key, FugaJSON.jsonEncode(list));
	}

	static LeaderboardEntry[] Rows() {
		return GameObject.Find("GfxContent").GetComponentsInChildren<LeaderboardEntry>();
	}

	[Fact]
	public void ShowsEachLevelAndDifficultyFastestFirstPaddedToFourRows() {
		Host.Reset();
		Save("Leaderboard1", ("SLOW", 90), ("FAST", 83.139f));
		Save("Leaderboard2", ("A", 1), ("B", 2), ("C", 3), ("D", 4), ("E", 5));
		Save("LeaderboardExpert3", ("PRO", 60));
		Host.Run("load Leaderboard", "wait 0.1");
		LeaderboardEntry[] rows = Rows();
		Assert.Equal(4, rows.Length);
		Assert.Equal("1. FAST", rows[0].GfxName.GetComponent<SimpleText>().text);
		// 83.139 s is 1 minute and 23.139 s, shown with two decimals as 1:23.14.
		Assert.Equal("1:23.14", rows[0].GfxTime.GetComponent<SimpleText>().text);
		Assert.Equal("Skillstars/1", Host.SpriteName(rows[0].GfxStar));
		Assert.Equal("2. SLOW", rows[1].GfxName.GetComponent<SimpleText>().text);
		Assert.Equal(new[] { "LeaderboardEven", "LeaderboardOdd" }, rows.Take(2).Select(r => Host.SpriteName(r.GfxBackground)));
		// Level 1 has two entries, so the last two of the four rows exist but are hidden.
		Assert.Equal(new[] { true, true, false, false }, rows.Select(r => r.GfxName.renderer.enabled && r.GfxStar.renderer.enabled));
		Assert.Equal("LEVEL 1", Host.Text("GfxLevelFlipper Button"));

		Host.Run("click GfxLevelFlipper Button");
		Assert.Equal("LEVEL 2", Host.Text("GfxLevelFlipper Button"));
		Assert.Equal(5, Rows().Length);
		// Flipping the level reuses the existing row objects and adds a fifth row for the five
		// level 2 entries.
		Assert.Same(rows[0], Rows()[0]);
		Assert.Equal("5. E", Rows()[4].GfxName.GetComponent<SimpleText>().text);

		Host.Run("click GfxLevelFlipper Button");
		Assert.Equal(4, Rows().Length);
		// Level 3 has only an expert entry, so on the normal tab its first row shows nothing.
		Assert.False(Rows()[0].GfxName.renderer.enabled);
		Assert.Equal("TabNormalPressed", Host.SpriteName(GameObject.Find("GfxHeaderNormal")));
		Host.Run("click GfxHeaderExpert");
		Assert.Equal("TabNormal", Host.SpriteName(GameObject.Find("GfxHeaderNormal")));
		Assert.Equal("TabExpertPressed", Host.SpriteName(GameObject.Find("GfxHeaderExpert")));
		Assert.Equal("1. PRO", Rows()[0].GfxName.GetComponent<SimpleText>().text);
		Assert.Equal("SkillstarsExpert/1", Host.SpriteName(Rows()[0].GfxStar));

		Host.Run("click GfxGoBackButton", "wait 0.6");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void DraggingScrollsTheListAndPastAnEndItSpringsBack() {
		Host.Reset();
		Save("Leaderboard1", Enumerable.Range(1, 8).Select(i => ("P" + i, (float)i)).ToArray());
		Host.Run("load Leaderboard", "wait 0.1", "mouse 160 200 down", "wait 0.1", "mouse 160 260", "wait 0.1");
		Transform content = GameObject.Find("GfxContent").transform;
		// A 60-pixel drag leaves the list at 114. Dragging on to 500 reaches 285, and after
		// release it settles back between 200 and 217.
		Assert.Equal(114, content.localPosition.y);
		Host.Run("mouse 160 500", "wait 0.1");
		Assert.Equal(285, content.localPosition.y);
		Host.Run("mouse 160 500 up", "wait 3");
		Assert.InRange(content.localPosition.y, 200, 217);
		// Dragging 200 pixels the other way and releasing settles at 54.
		Host.Run("mouse 160 200 down", "wait 0.1", "mouse 160 0", "wait 0.1", "mouse 160 0 up", "wait 3");
		Assert.Equal(54, content.localPosition.y);
	}

	[Fact]
	public void EntriesRoundTripThroughJsonAndBrokenDataFails() {
		var entry = new LeaderboardEntryVO { name = "First!", time = 83.139f, star = 2, expert = true, date = new DateTime(2026, 12, 13, 10, 30, 0) };
		var text = FugaJSON.jsonEncode(new List<object> { LeaderboardEntry.Serialize(entry) });
		var back = LeaderboardEntry.Deserialize((Dictionary<string, object>)((List<object>)FugaJSON.jsonDecode(text))[0]);
		Assert.Equal((entry.name, entry.time, entry.star, entry.expert, entry.date), (back.name, back.time, back.star, back.expert, back.date));
		// Truncated JSON decodes to null rather than throwing.
		Assert.Null(FugaJSON.jsonDecode("[{\"name\": "));
		var data = LeaderboardEntry.Serialize(entry);
		data.Remove("time");
		// A missing field surfaces as the dictionary's KeyNotFoundException, not as a default
		// value.
		Assert.Throws<KeyNotFoundException>(() => LeaderboardEntry.Deserialize(data));
	}
}
