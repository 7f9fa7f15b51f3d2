/*
 * Plays Level1 through the host's time steps and checks World's static state. It covers the frozen
 * start and fade-in, expert and intro handling, entity defrosting near the camera window, flag and
 * difficulty signals, and the end-of-level result and scene change. It also covers pooling, mesh
 * distortion and animated sprites. Tests set World's static fields directly, so each one begins
 * with Host.Reset and a fresh load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests {
	[Fact]
	public void TheLevelStartsAfterOneFrozenSecondAndFadesIn() {
		Host.Reset();
		Host.Run("load Level1", "wait 0.9");
		CameraFade fade = Host.Find<CameraFade>("World");
		// At 0.9 s time is still frozen at scale 0. By 1.1 s it runs, and World.startTime is
		// within 0.1 s of the current time.
		Assert.Equal(0, Time.timeScale);
		Host.Run("wait 0.2");
		Assert.Equal(1, Time.timeScale);
		Assert.InRange(Time.time - World.startTime, 0, 0.1f);
		Assert.True(Host.Find<AudioSource>("Music").isPlaying);
		Assert.True(fade.enabled);
		Host.Run("wait 0.6");
		Assert.False(fade.enabled);
		Assert.Equal("", Host.Text("HudMessage"));
	}

	[Fact]
	public void ExpertModeShowsItsMessageAndOtherLevelsPlayTheirIntroWithMusicMuted() {
		Host.Reset();
		UserSettings.I.expert = true;
		FLD.Audio.IsMusicMuted = true;
		Host.Run("load Level1");
		// This is set after the load but before the first wait, so the intro heard afterwards is
		// level 2's.
		World.levelNum = 2;
		Host.Run("wait 1.6");
		Assert.Equal("EXPERT MODE!", Host.Text("HudMessage"));
		Assert.True(Host.Find<AudioSource>("intro").isPlaying);
		Assert.Null(GameObject.Find("Music")?.GetComponent<AudioSource>().clip);
	}

	[Fact]
	public void FrozenEntitiesDefrostWhenTheCameraWindowComesNear() {
		Host.Reset();
		Host.Run("load Level1");
		var entity = new GameObject("Far").AddComponent<Entity>();
		entity.transform.position = new Vector3(0, 0, 2000);
		Host.Run("wait 0.1");
		Assert.False(entity.enabled);
		// An entity at z 2000 stays frozen with the window at 500 and defrosts once the window is
		// at 1500.
		World.cameraFollow.windowPosZ = 500;
		Host.Run("wait 0.1");
		Assert.False(entity.enabled);
		World.cameraFollow.windowPosZ = 1500;
		Host.Run("wait 0.1");
		Assert.True(entity.enabled);
	}

	[Fact]
	public void FlagsCountAndSignalAndLifeOrbsCount() {
		Host.Reset();
		Host.Run("load Level1");
		string signals = "";
		World.SignalFlagChangedHandler onFlag = (flag, count) => signals += flag + ":" + count + " ";
		World.SignalDifficultyChangedHandler onDifficulty = d => signals += "d" + d;
		World.SignalFlagChanged += onFlag;
		World.SignalDifficultyChanged += onDifficulty;
		World.TriggerFlag(7);
		World.TriggerFlag(7);
		World.TriggerFlag(3);
		World.SetDifficultyTo(0.5f);
		// The handlers are removed before asserting because the events are static and would
		// otherwise still fire in later tests.
		World.SignalFlagChanged -= onFlag;
		World.SignalDifficultyChanged -= onDifficulty;
		// Counts are kept per flag: the second 7 gives 2, while 3 starts again at 1.
		Assert.Equal("7:1 7:2 3:1 d0.5", signals);
		World.RegisterLifeOrb();
		World.RegisterLifeOrb();
		Assert.Equal(2, World.lifeOrbsOnLevel);
	}

	[Fact]
	public void TheEndOfLevelFillsTheResultAndLoadsLevelCompleteThroughStubLoader() {
		Host.Reset();
		Host.Run("load Level1", "wait 1.1");
		World.vessel.ShieldsLostOnThisLevel = 1;
		World.vessel.LivesLostOnThisLevel = 2;
		World.vessel.OrbsCollectedOnThisLevel = 3;
		World.RegisterLifeOrb();
		Host.Run("wait 1");
		World.TriggerEndOfLevel();
		Assert.Equal(new[] { 1, 1, 2, 3, 1 }, new[] { LevelCompleteScreen.Result.LevelNum, LevelCompleteScreen.Result.PlayerLostShields, LevelCompleteScreen.Result.PlayerLivesLost, LevelCompleteScreen.Result.OrbsCollected, LevelCompleteScreen.Result.OrbsOnLevel });
		// The time from the level's start to the end call is the 1 s waited, within 0.1 s.
		Assert.InRange(LevelCompleteScreen.Result.CompletionTime, 0.9f, 1.1f);
		Host.Run("wait 0.4");
		// The scene changes between 0.4 and 0.6 s after the end, and it goes through StubLoader,
		// as the log shows.
		Assert.Equal("Level1", Host.Scene);
		Host.Run("wait 0.2");
		Assert.Equal("LevelComplete", Host.Scene);
		Assert.Contains("StubLoader.Load LevelComplete", Host.Log.ToString());
		Host.Run("wait 1");
		Assert.False(Host.Find<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void LoadLevelWithNoLevelGoesStraightThroughStubLoader() {
		Host.Reset();
		Host.Run("load MainMenu");
		World.LoadLevel("Leaderboard", 1);
		// StubLoader lasts one 0.04 s step before the target scene loads.
		Host.Run("wait 0.04");
		Assert.Equal("StubLoader", Host.Scene);
		Host.Run("wait 0.04");
		Assert.Equal("Leaderboard", Host.Scene);
	}

	[Fact]
	public void EntitiesArePooledAfterTheirTimeAndOtherObjectsNever() {
		Host.Reset();
		Host.Run("load Level1");
		GameObject particle = GameObject.Find("Particle");
		var plain = new GameObject("Plain");
		plain.AddComponent<PoolObjectAfterSeconds>();
		Host.Run("wait 1.6");
		Assert.True(particle.active);
		Host.Run("wait 0.6");
		// The particle is pooled, which shows as inactive, between 1.6 and 2.2 s. A plain object
		// with the same component stays active.
		Assert.False(particle.active);
		Assert.True(plain.active);
	}

	[Fact]
	public void MeshesJitterWithDistortionAndComeBackBelowAThreshold() {
		Host.Reset();
		Host.Run("load Level1", "wait 0.1");
		GameObject part = GameObject.Find("MeshPart");
		Assert.Single(part.GetComponentsInChildren<MeshDistortion>());
		Mesh mesh = part.GetComponent<MeshFilter>().sharedMesh;
		Vector3[] original = mesh.vertices;
		World.distortion = 0.4f;
		Host.Run("wait 0.04");
		Vector3[] moved = mesh.vertices;
		World.distortion = 0.05f;
		Host.Run("wait 0.04");
		Assert.Equal(original, mesh.vertices);
		// Distortion is reset before the asserts so that a failing assert cannot leave the static
		// value set for later tests.
		World.distortion = 0;
		Assert.NotEqual(original, moved);
		// At 0.4, each vertex moved by at most 0.2 in x and z and kept its y.
		Assert.All(original.Zip(moved), p => {
			Assert.InRange(p.Second.x - p.First.x, -0.2f, 0.2f);
			Assert.Equal(p.First.y, p.Second.y);
			Assert.InRange(p.Second.z - p.First.z, -0.2f, 0.2f);
		});
	}

	[Fact]
	public void AnimatedSpritesPlayOnlyWhileVisible() {
		Host.Reset();
		Host.Run("load Level1");
		var sprite = Host.Find<tk2dAnimatedSprite>("AnimatedSprite");
		sprite.renderer.enabled = false;
		Host.Run("wait 1.5");
		Assert.Equal(0, sprite.spriteId);
		sprite.renderer.enabled = true;
		Host.Run("wait 0.25");
		int shown = sprite.spriteId;
		// While hidden, the sprite stays on frame 0. Once shown for 0.25 s it has advanced, and
		// hiding it again holds that frame.
		Assert.NotEqual(0, shown);
		sprite.renderer.enabled = false;
		Host.Run("wait 0.5");
		Assert.Equal(shown, sprite.spriteId);
	}
}
