/*
 * Checks two screens. The level-complete screen reveals its orb, player and final sections in turn
 * from LevelCompleteScreen.Result. The main menu's level circle reads saved stars and clamps the
 * chosen level.
 */
using UnityEngine;
using Xunit;

public class LevelCompleteTests {
	[Theory]
	[InlineData(7, 2, 0, false, "07/12", "2 LIVES LOST", "BRONZE STAR!", "Skillstars/0")]
	[InlineData(12, 0, 1, true, "12/12", "1 SHIELD LOST", "EXPERT SILVER STAR!", "SkillstarsExpert/1")]
	[InlineData(12, 0, 0, false, "12/12", "NO SHIELD LOST", "GOLD STAR!", "Skillstars/2")]
	public void SectionsShowTheRunOneAfterTheOther(int orbs, int lives, int shields, bool expert, string orbsText, string playerText, string finalText, string star) {
		Host.Reset();
		UserSettings.I.expert = expert;
		LevelCompleteScreen.Result.OrbsOnLevel = 12;
		LevelCompleteScreen.Result.OrbsCollected = orbs;
		LevelCompleteScreen.Result.PlayerLivesLost = lives;
		LevelCompleteScreen.Result.PlayerLostShields = shields;
		// At 0.6 s the orb count is still counting up, so it lies between 1 and one less than the
		// total, and the player section does not exist yet.
		Host.Run("load LevelComplete", "wait 0.6");
		Assert.InRange(int.Parse(Host.Text("OrbsSection Value").Split('/')[0]), 1, orbs - 1);
		Assert.Null(GameObject.Find("PlayerSection Value"));
		Host.Run("wait 1");
		Assert.Equal(orbsText, Host.Text("OrbsSection Value"));
		// The star sprite follows the data row: 7 of 12 orbs give Skillstars/0, and all 12 with no
		// loss give Skillstars/2.
		Assert.Equal(star, Host.SpriteName(GameObject.Find("OrbsSection Star")));
		Assert.False(GameObject.Find("PlayerSection Star").renderer.enabled);
		Host.Run("wait 1");
		Assert.Equal(playerText, Host.Text("PlayerSection Value"));
		Assert.Equal("", Host.Text("FinalSection Value"));
		Host.Run("wait 1.5");
		Assert.Equal(finalText, Host.Text("FinalSection Value"));
		Assert.True(GameObject.Find("FinalSection Star").renderer.enabled);
	}

	[Fact]
	public void LevelSelectShowsSavedStarsAndClampsTheSelection() {
		Host.Reset();
		PlayerPrefs.SetInt("Star1", 3);
		PlayerPrefs.SetInt("Star2", 1);
		PlayerPrefs.SetInt("StarExpert3", 2);
		Host.Run("load MainMenu", "wait 0.04");
		// A saved 3 shows as Skillstars/2 and a saved 1 as Skillstars/0. Level 3 has only an
		// expert star, so no normal Star3 is found.
		Assert.Equal("Skillstars/2", Host.SpriteName(GameObject.Find("Star1")));
		Assert.Equal("Skillstars/0", Host.SpriteName(GameObject.Find("Star2")));
		Assert.Null(GameObject.Find("Star3"));
		var circle = Object.FindObjectOfType(typeof(LevelCircle)) as LevelCircle;
		circle.SelectLevel(7);
		// Asking for level 7 is clamped down to 3.
		Assert.Equal(3, circle.selectedLevel);
		Assert.True(GameObject.Find("Selected3").renderer.enabled);
		Assert.False(GameObject.Find("Selected2").renderer.enabled);
		Assert.Null(GameObject.Find("Selected4"));
		Assert.Equal("LEVEL 3", Host.Text("levelName"));
		circle.gameObject.SetActiveRecursively(false);
		circle.gameObject.SetActiveRecursively(true);
		circle.SelectLevel(2);
		Assert.True(GameObject.Find("Selected2").renderer.enabled);
		Assert.False(GameObject.Find("Selected3").renderer.enabled);
		circle.SelectLevel(11);
		Assert.Null(GameObject.Find("Star1"));
		Assert.Null(GameObject.Find("Selected1"));
		Assert.NotNull(GameObject.Find("Selected11"));
	}
}
