/*
 * Gives the tests one way into the game. Reset points console output at a fresh Log and clears
 * saved prefs, time scale, expert mode and music. Run hands text commands to Program.Execute in
 * order, and the lookups read scenes, texts and sprite names back by object name. Tests run one at
 * a time, as the attribute below sets, because these are process-wide statics.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the host's commands, from fresh settings, and keeps what it prints.
/// </summary>
static class Host {
	static readonly string[] BuildOrder = { "Splash", "MainMenu", "StubLoader", "Level1", "LevelComplete", "Leaderboard", "EndOfGame", "EpisodeTwo", "YouAreGood" };
	public static StringWriter Log;

	public static void Reset() {
		Log = new StringWriter();
		System.Console.SetOut(Log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		UserSettings.I.expert = false;
		FLD.Audio.StopMusic(0);
	}

	public static void Run(params string[] commands) {
		foreach (string command in commands) Program.Execute(command);
	}

	public static string Scene {
		// Names the running scene by its index in BuildOrder.
		get { return BuildOrder[Application.loadedLevel]; }
	}

	public static T Find<T>(string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return Find<SimpleText>(name).text;
	}

	public static string SpriteName(GameObject g) {
		tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
		return sprite.spriteNames[sprite.spriteId];
	}
}
