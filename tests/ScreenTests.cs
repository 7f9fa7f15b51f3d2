/*
 * Checks the menu screens and shared behaviours: where EndOfGame leads, the EpisodeTwo trailer
 * button, the in-game options' sound toggles and events, platform logging, and uFugaBehavior's
 * delays, moves and application events. Each test drives scenes by host commands and reads back
 * scenes, texts, prefs and the captured log.
 */
using Beltalix;
using UnityEngine;
using Xunit;

public class ScreenTests {
	[Fact]
	public void EndOfGameLoadsYouAreGoodOnceThenMainMenu() {
		Host.Reset();
		Host.Run("load EndOfGame", "wait 0.1", "click btn1 Button", "click btn1 Button", "wait 0.3");
		// The button was clicked twice, yet only one scene change follows: still EndOfGame at 0.4
		// s, YouAreGood by 0.6 s, with the shown flag saved.
		Assert.Equal("EndOfGame", Host.Scene);
		Host.Run("wait 0.2");
		Assert.Equal("YouAreGood", Host.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("HasShownYouAreGood"));
		// With the flag already set, the same click now leads to MainMenu.
		Host.Run("load EndOfGame", "wait 0.1", "click btn1 Button", "wait 0.6");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void EndOfGameWithAllGoldLoadsMainMenu() {
		Host.Reset();
		// Gold on levels 1 to 10 skips YouAreGood and leaves the flag unset.
		for (int level = 1; level <= 10; level++) PlayerPrefs.SetInt("Star" + level, 3);
		Host.Run("load EndOfGame", "wait 0.1", "click btn1 Button", "wait 0.6");
		Assert.Equal("MainMenu", Host.Scene);
		Assert.Equal(0, PlayerPrefs.GetInt("HasShownYouAreGood"));
	}

	[Fact]
	public void EpisodeTwoShowsTheTrailerInPlaceOfBuyAndGoesBack() {
		Host.Reset();
		Host.Run("load EpisodeTwo");
		Vector3 buySlot = GameObject.Find("btn1").transform.position = new Vector3(0, 100, 0);
		Host.Run("wait 0.1", "click btn0 Button");
		// Choosing the trailer removes the buy button and moves btn0 to its height.
		Assert.Null(GameObject.Find("btn1"));
		Assert.Equal(buySlot.y, GameObject.Find("btn0").transform.position.y);
		Assert.Equal("VIEW TRAILER", Host.Text("btn0 Button"));
		Assert.Contains("OpenURL http://www.youtube.com/watch?v=-oTR_MO4k1Y", Host.Log.ToString());
		Host.Run("click btn2 Button", "wait 0.9");
		Assert.Equal("EpisodeTwo", Host.Scene);
		Host.Run("wait 0.2");
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void IngameOptionsShowAndSaveTheSoundSettings() {
		Host.Reset();
		PlayerPrefs.SetInt("SoundEffectsMuted", 1);
		// A saved SoundEffectsMuted of 1 shows as DISABLED. Clicking each toggle flips it, stops
		// the music and saves both prefs.
		Host.Run("load Level1", "wait 1.2");
		Assert.Equal("ENABLED", Host.Text("FlipperMusic Button"));
		Assert.Equal("DISABLED", Host.Text("FlipperSound Button"));
		AudioSource music = Host.Find<AudioSource>("Music");
		Assert.True(music.isPlaying);
		Host.Run("click FlipperMusic Button", "click FlipperSound Button");
		Assert.Equal("DISABLED", Host.Text("FlipperMusic Button"));
		Assert.Equal("ENABLED", Host.Text("FlipperSound Button"));
		Assert.False(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicMuted"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundEffectsMuted"));
	}

	[Fact]
	public void IngameOptionsRaiseEventsUntilDisabled() {
		Host.Reset();
		// This first click comes before anything subscribes, so it checks that raising an event
		// with no handlers logs no exception.
		Host.Run("load Level1", "wait 0.1", "click BtnGoBack");
		Assert.DoesNotContain("Exception", Host.Log.ToString());
		var options = Object.FindObjectOfType(typeof(IngameOptionScreen)) as IngameOptionScreen;
		int goBack = 0, calibrate = 0;
		options.EventGoBack += () => goBack++;
		options.EventLaunchCalibrateControls += () => calibrate++;
		Host.Run("click BtnGoBack", "click BtnCalibrateControls");
		Assert.Equal(new[] { 1, 1 }, new[] { goBack, calibrate });
		// After SetEnabled(false), clicks raise no events and the toggles no longer change.
		options.SetEnabled(false);
		Host.Run("click BtnGoBack", "click FlipperMusic Button");
		Assert.Equal(1, goBack);
		Assert.Equal("ENABLED", Host.Text("FlipperMusic Button"));
	}

	[Fact]
	public void SettingThePlatformLogsIt() {
		Host.Reset();
		ProgramEdition.platform = ProgramEdition.Platforms.ANDROID_AMAZON;
		Assert.Contains("Platform set to: ANDROID_AMAZON", Host.Log.ToString());
	}

	[Fact]
	public void BeltalixBehaviourDelaysMovesAndRaisesItsEvents() {
		Host.Reset();
		Host.Run("load YouAreGood");
		var fuga = new GameObject("Fuga").AddComponent<uFugaBehavior>();
		fuga.transform.position = new Vector3(4, 4, 4);
		string calls = "";
		fuga.Delay(1, () => calls += "delay ");
		Host.Run("wait 0.9");
		Assert.Equal("", calls);
		Host.Run("wait 0.2");
		// Time is frozen from here, yet the move still goes on: x is near 2 after 0.5 s and at 0
		// after 1.1 s.
		Time.timeScale = 0;
		fuga.RunCallbackIn(1, () => calls += "moved ");
		Host.Run("wait 0.5");
		Assert.Equal(2, fuga.transform.position.x, 0.2);
		Host.Run("wait 0.6");
		Assert.Equal(0, fuga.transform.position.x);
		fuga.onApplicationPause += paused => calls += "paused:" + paused + " ";
		fuga.onApplicationQuit += () => calls += "quit";
		// The pause arrives through SendMessage and the quit through the host's quit command, so
		// both are recorded in that order.
		fuga.gameObject.SendMessage("OnApplicationPause", true);
		Host.Run("quit");
		Assert.Equal("delay moved paused:True quit", calls);
	}
}
