// The start: plays the engine's part. Loads the scene named as the argument (Splash when none), then
// takes one command a line from standard input; end of input quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static Program() {
		Scenes.Register();
	}

	public static void Main(string[] args) {
		Engine.Load(args.Length > 0 ? args[0] : "Splash");
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (!Execute(line)) return;
		}
		Execute("quit");
	}

	/// <summary>
	/// Runs one command; false on quit.
	/// </summary>
	public static bool Execute(string line) {
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
		case "wait":
			for (int i = (int)Math.Round(Number(words[1]) / Engine.FrameTime); i > 0; i--) Engine.Frame();
			break;
		case "click":
			GameObject target = GameObject.Find(rest);
			if (target == null) {
				Console.WriteLine("No active object named " + rest);
				break;
			}
			Engine.Tap();
			target.SendMessage("OnMouseUpAsButton");
			Engine.Frame();
			break;
		case "mouse":
			Engine.Mouse(Number(words[1]), Number(words[2]), words.Length > 3 ? words[3] == "down" : (bool?)null);
			break;
		case "load":
			Engine.Load(rest);
			break;
		case "show":
			foreach (GameObject g in Engine.Objects.Where(g => g.active)) Console.WriteLine(Describe(g));
			break;
		case "quit":
			Engine.Quit();
			return false;
		case "":
			break;
		default:
			Console.WriteLine("Commands: wait SECONDS, click NAME, mouse X Y [down|up], load SCENE, show, quit");
			break;
		}
		return true;
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The object's name, its text, its sprite's name and whether its renderer is hidden.
	/// </summary>
	static string Describe(GameObject g) {
		string line = g.name;
		SimpleText text = g.GetComponent<SimpleText>();
		if (text != null) line += " \"" + text.text + "\"";
		tk2dBaseSprite sprite = g.GetComponent<tk2dBaseSprite>();
		if (sprite != null) line += " [" + sprite.spriteNames.ElementAtOrDefault(sprite.spriteId) + "]";
		if (g.renderer != null && !g.renderer.enabled) line += " hidden";
		return line;
	}
}
