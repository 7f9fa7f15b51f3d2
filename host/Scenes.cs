// Builds each scene's objects in code, as the engine would load them, in build order. Art is a blank
// placeholder: sprites carry names only.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Both star sets in frame order, so a sprite built with this list can resolve every
	/// Skillstars/ and SkillstarsExpert/ name that LevelCompleteSection looks up.
	/// </summary>
	static readonly string[] Stars = { "Skillstars/0", "Skillstars/1", "Skillstars/2", "SkillstarsExpert/0", "SkillstarsExpert/1", "SkillstarsExpert/2" };

	/// <summary>
	/// Registration order is build order: AddScene appends a name only once, and Engine.Load sets
	/// Application.loadedLevel to its index here, so Splash is scene 0.
	/// </summary>
	public static void Register() {
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("StubLoader", () => Obj("StubLoader").AddComponent<StubLoader>());
		Engine.AddScene("Level1", Level1);
		Engine.AddScene("LevelComplete", LevelComplete);
		Engine.AddScene("Leaderboard", Leaderboard);
		Engine.AddScene("EndOfGame", EndOfGame);
		Engine.AddScene("EpisodeTwo", EpisodeTwo);
		// Its own script isn't in the files.
		Engine.AddScene("YouAreGood", () => { });
	}

	static void Splash() {
		Obj("Splash").AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 2000, 1000);
		Obj("SplashController").AddComponent<SplashController>();
	}

	static void MainMenu() {
		LevelCircle circle = Obj("LevelCircle").AddComponent<LevelCircle>();
		circle.levelMap = Obj("levelMap", circle.gameObject);
		circle.levelName = Text("levelName", "", circle.gameObject);
		// Slots 1 to 11 each get a marker with the Renderer that LevelSelectGfx toggles, and a
		// star sprite.
		for (int i = 1; i <= 11; i++) {
			GameObject selected = Obj("Selected" + i, circle.levelMap);
			selected.AddComponent<Renderer>();
			selected.AddComponent<LevelSelectGfx>();
			Sprite<tk2dSprite>("Star" + i, circle.levelMap, Stars);
		}
	}

	static void Level1() {
		Obj("VesselEntity").AddComponent<Vessel>();
		GameObject camera = Obj("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>();
		GameObject hud = Obj("Hud");
		hud.AddComponent<Hud>();
		// Hud.ShowMessage finds this text through GetComponentInChildren, so it must stay under
		// Hud.
		Text("HudMessage", "", hud);
		Obj("ObjectPool").AddComponent<ObjectPool>();
		// Engine.Frame sends OnBecameVisible and OnBecameInvisible only to objects with a
		// Renderer, so this Renderer is what gives the particle visibility messages.
		GameObject particle = Obj("Particle");
		particle.AddComponent<Renderer>();
		particle.AddComponent<Entity>();
		particle.AddComponent<PoolObjectAfterSeconds>();
		GameObject meshGroup = Obj("MeshGroup");
		meshGroup.AddComponent<MeshDistortionParent>();
		GameObject meshPart = Obj("MeshPart", meshGroup);
		// Mesh.vertices clones the array on set and get, so editing this array later leaves the
		// mesh unchanged.
		meshPart.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1) } };
		meshPart.AddComponent<MeshRenderer>();
		Sprite<tk2dAnimatedSprite>("AnimatedSprite", null, "Frame/0", "Frame/1", "Frame/2", "Frame/3").gameObject.AddComponent<PlayWhenVisible>();
		World world = Obj("World").AddComponent<World>();
		world.Music = new AudioClip { name = "Music" };
		world.SfxIntro = new AudioClip { name = "Intro" };
		world.SfxExpertMode = new AudioClip { name = "ExpertMode" };

		IngameOptionScreen options = Obj("IngameOptions").AddComponent<IngameOptionScreen>();
		options.Title = Text("Title", "", options.gameObject);
		options.BtnGoBack = Text("BtnGoBack", "", options.gameObject);
		options.BtnGoBack.AddComponent<SimpleButton>();
		options.BtnCalibrateControls = Text("BtnCalibrateControls", "", options.gameObject);
		options.BtnCalibrateControls.AddComponent<SimpleButton>();
		options.FlipperMusic = Flipper<FlipperButton>("FlipperMusic", options.gameObject);
		options.FlipperSound = Flipper<FlipperButton>("FlipperSound", options.gameObject);
	}

	static void LevelComplete() {
		GameObject screen = Obj("LevelCompleteScreen");
		// These timings drive LevelCompleteScreen's WaitForSeconds loop: the orbs section lasts 2
		// s with its star 1.5 s in, and the other two last 1.5 s with stars 0.5 s in.
		Section<LevelCompleteOrbsSection>("OrbsSection", screen, 2, 1.5f);
		Section<LevelCompletePlayerSection>("PlayerSection", screen, 1.5f, 0.5f);
		LevelCompleteFinalSection final = Section<LevelCompleteFinalSection>("FinalSection", screen, 1.5f, 0.5f);
		final.ClickToChange = Text("ClickToChange", "", final.gameObject);
		// The screen's Start yields one frame before touching sections, by which time each
		// section's Start has already hidden its star sprite.
		screen.AddComponent<LevelCompleteScreen>();
	}

	static void Leaderboard() {
		LeaderboardScreen screen = Obj("LeaderboardScreen").AddComponent<LeaderboardScreen>();
		screen.GfxLeaderboardFlipper = Obj("GfxLeaderboardFlipper");
		screen.GfxLevelFlipper = Flipper<FlipperButtonMultipleValues>("GfxLevelFlipper", null);
		screen.GfxTimePeriodFlipper = Obj("GfxTimePeriodFlipper");
		screen.GfxGoBackButton = Text("GfxGoBackButton", "GO BACK", null);
		screen.GfxGoBackButton.AddComponent<SimpleButton>();

		GameObject frame = Obj("LeaderboardFrame");
		frame.AddComponent<Camera>();
		screen.GfxLeaderboardView = Obj("GfxLeaderboardView", frame);
		// With the frame left at the origin, the 300 by 200 collider around 160, 200 makes the
		// stub raycast hit any mouse point with x from 10 to 310 and y from 100 to 300.
		screen.GfxLeaderboardView.transform.localPosition = new Vector3(160, 200, 0);
		screen.GfxLeaderboardView.AddComponent<Collider>().size = new Vector3(300, 200, 1);
		LeaderboardView view = screen.GfxLeaderboardView.AddComponent<LeaderboardView>();
		view.GfxHeaderNormal = Header("GfxHeaderNormal", view.gameObject, "TabNormal");
		view.GfxHeaderExpert = Header("GfxHeaderExpert", view.gameObject, "TabExpert");
		view.GfxContent = Obj("GfxContent", view.gameObject);
		view.GfxContent.transform.localPosition = new Vector3(0, 54, 0);

		// Engine.Prefab takes the finished entry and its children out of the live list, so it gets
		// no Start or Update and appears only through Instantiate.
		LeaderboardEntry entry = Obj("LeaderboardEntry").AddComponent<LeaderboardEntry>();
		entry.GfxBackground = Sprite<tk2dSprite>("GfxBackground", entry.gameObject, "LeaderboardEven", "LeaderboardOdd").gameObject;
		entry.GfxStar = Sprite<tk2dSprite>("GfxStar", entry.gameObject, Stars).gameObject;
		entry.GfxName = Text("GfxName", "", entry.gameObject);
		entry.GfxTime = Text("GfxTime", "", entry.gameObject);
		entry.GfxDate = Text("GfxDate", "", entry.gameObject);
		Engine.Prefab(entry.gameObject);
		view.EntryPrefab = entry.gameObject;

		Obj("Hud Camera").AddComponent<Camera>();
	}

	static void EndOfGame() {
		EndOfGameScreen screen = Obj("EndOfGameScreen").AddComponent<EndOfGameScreen>();
		screen.title = Text("title", "THE END", null);
		// The SimpleButton sits on the child "btn1 Button", not on btn1, which is what the field
		// holds.
		screen.btn1 = Button("btn1", "MAIN MENU");
	}

	static void EpisodeTwo() {
		EpisodeTwoScreen screen = Obj("EpisodeTwoScreen").AddComponent<EpisodeTwoScreen>();
		screen.btn0 = Button("btn0", "");
		screen.btn1 = Button("btn1", "");
		screen.btn2 = Button("btn2", "");
	}

	/// <summary>
	/// Parentless objects are the roots that Engine.Load destroys at the next scene change.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null) {
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Text(string name, string text, GameObject parent) {
		GameObject g = Obj(name, parent);
		g.AddComponent<Renderer>();
		g.AddComponent<SimpleText>().text = text;
		return g;
	}

	/// <summary>
	/// A sprite's spriteId indexes spriteNames, which is how the host's show command prints it;
	/// with Stars, index 4 is SkillstarsExpert/1.
	/// </summary>
	static T Sprite<T>(string name, GameObject parent, params string[] spriteNames) where T : tk2dBaseSprite, new() {
		GameObject g = Obj(name, parent);
		g.AddComponent<Renderer>();
		T sprite = g.AddComponent<T>();
		sprite.spriteNames = spriteNames;
		return sprite;
	}

	/// <summary>
	/// A button whose child, "NAME Button", holds its SimpleButton and text.
	/// </summary>
	static GameObject Button(string name, string text) {
		GameObject g = Obj(name);
		// A click command must name this child, as in "click btn1 Button".
		Text(name + " Button", text, g).AddComponent<SimpleButton>();
		return g;
	}

	/// <summary>
	/// A flipper with a title text and a "NAME Button" child that shows the value.
	/// </summary>
	static GameObject Flipper<T>(string name, GameObject parent) where T : FlipperButtonMultipleValues, new() {
		GameObject g = Obj(name, parent);
		// The title child is made first because Init treats the first SimpleText it finds as the
		// title and the second as the value.
		Text(name + " Title", "", g);
		Text(name + " Button", "", g).AddComponent<SimpleButton>();
		g.AddComponent<T>();
		return g;
	}

	static GameObject Header(string name, GameObject parent, string sprite) {
		// Sprite names NAME and NAMEPressed sit at frames 0 and 1, matching the ToggleButton's
		// released and pressed names so SetToggle finds both.
		ToggleButton toggle = Sprite<tk2dSprite>(name, parent, sprite, sprite + "Pressed").gameObject.AddComponent<ToggleButton>();
		toggle.ReleasedSpriteName = sprite;
		toggle.PressedSpriteName = sprite + "Pressed";
		return toggle.gameObject;
	}

	static T Section<T>(string name, GameObject parent, float duration, float starBeginTime) where T : LevelCompleteSection, new() {
		T section = Obj(name, parent).AddComponent<T>();
		section.Title = Text(name + " Title", "", section.gameObject);
		section.Value = Text(name + " Value", "", section.gameObject);
		Sprite<tk2dSprite>(name + " Star", section.gameObject, Stars);
		section.animationDuration = duration;
		section.starAnimationBeginTime = starBeginTime;
		section.TickDuration = 1;
		return section;
	}
}
