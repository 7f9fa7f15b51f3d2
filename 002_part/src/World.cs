/*
 * Runs one level. Awake freezes time, blacks out the screen and publishes scene objects and
 * settings through static fields. Start then waits one real second before StartFadeIn restores
 * time, starts audio and fades in. Update broadcasts SignalUpdate to per-frame listeners and
 * defrosts registered frozen objects once they come back within range of the camera's windowPosZ.
 * Static helpers let other scripts count life orbs, signal difficulty changes and flags, and end
 * the level, which records results and loads the next scene through the StubLoader scene after a
 * fade.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

public class World : MonoBehaviour {
	
	
	
	public int LevelNum = 1;
	public int MapHeight=1000;
	public bool MatrixMode;
	public const float FreezeMargin = 600;
	public const float DefrostMargin = 500;
	
	public static Vessel vessel;
	public static CameraFollow cameraFollow;
	public static float startTime;
	public static Hud hud;
	public static GameObject ParticlePrefab;
	public static GameObject ShockwavePrefab;
	public static SkillMeter skillMeter;
	public static bool isInMatrixMode;
	public static bool isEndOfMatrix;
	public static int lifeOrbsOnLevel;
	
	public GameObject ShockwaveEntity;
	public GameObject ParticleEntity;
	public AudioClip SfxExpertMode;
	public AudioClip SfxIntro;
	public AudioClip Music;
	
	private static World _world;
	private static CameraFade fade;
	private static Hashtable Flags;
	
	public static float distortion;
	public Shader DistortionShader;
	public static Shader distortionShader;
	
	/// <summary>
	/// Objects registered through AddToFrozenObjects; each must implement IFreezable, since Update
	/// casts to it before calling Defrost.
	/// </summary>
	private static System.Collections.Generic.List<MonoBehaviour> _frozenObjects;
	private bool _startedFadeIn;
	
	
	/// ************************************ Events
	public delegate void SignalDifficultyChangedHandler(float difficulty);
	public delegate void SignalFlagChangedHandler(int flag, int newValue);
	public delegate void SignalUpdateHandler();
	
	/// ************************************ Properties
	public static int levelNum = 1;
	public static int mapHeight = 1000;
	
	/// ************************************ Events
	public static event SignalUpdateHandler SignalUpdate;
	public static event SignalDifficultyChangedHandler SignalDifficultyChanged;
	public static event SignalFlagChangedHandler SignalFlagChanged;
	
	/// ************************************ Unity framework methods
	void OnDisable () {
		// Drops static references to scene objects so nothing reads them after this World goes
		// away.
		vessel = null;
		cameraFollow = null;
		hud = null;
		skillMeter = null;
		_world = null;
	}
	
	void Awake() {
		DarkNebulaMetrics.StartLevel(levelNum, UserSettings.I.expert);
		
		_world = this;
		
		Time.timeScale = 0;	// Freeze the world
		_frozenObjects = new System.Collections.Generic.List<MonoBehaviour>();
		
		// Setup fade first to avoid ugly Hud flicker = lower probability of epilepsie
		fade = gameObject.GetComponent<CameraFade>();
		if (fade == null) {
			fade = gameObject.AddComponent<CameraFade>();
		}
		
		fade.SetScreenOverlayColor(Color.black);

		lifeOrbsOnLevel = 0;
		
		//Set all global params
		ParticlePrefab = ParticleEntity;
		ShockwavePrefab	= ShockwaveEntity;
		levelNum = LevelNum;
		mapHeight = MapHeight;
		isInMatrixMode = MatrixMode;
		distortionShader = DistortionShader;
		
		isEndOfMatrix = false;
		Flags = new Hashtable();
		skillMeter = new SkillMeter();
		
		// These lookups need objects named exactly VesselEntity, Main Camera and Hud in the scene,
		// each carrying the named component, or the calls throw.
		vessel = GameObject.Find("VesselEntity").GetComponent<Vessel>();
		cameraFollow = GameObject.Find("Main Camera").GetComponent<CameraFollow>();
		hud = GameObject.Find("Hud").GetComponent<Hud>();
		
		startTime = Time.time;
	}

	void Start() {
		StartCoroutine(WaitForFadeInComplete());
	}

	private void CGFix() {
		object[] data = new object[1024];
		for (int v = 0; v < 1024; v++) {
			data [v] = new byte[1024];
		}
		data = null;
	}

	private IEnumerator WaitForFadeInComplete() {
		float started = Time.realtimeSinceStartup;
		// Real time is used because timeScale is still 0; the loop waits one second before fading
		// in.
		while ((started + 0.5f + 0.5f) > Time.realtimeSinceStartup) {
			yield return null;
		}
		StartFadeIn();
	}

	public void StartFadeIn() {
		// This guard lets the public entry point and the coroutine start the fade-in only once.
		if (_startedFadeIn)
			return;
		
		_startedFadeIn = true;
		
		Time.timeScale = 1;
		// Resetting here means CompletionTime in TriggerEndOfLevel leaves out the frozen wait
		// before the fade-in.
		startTime = Time.time;
		skillMeter.Init();// Meter has been delayed in Awake, so let's initialize it now
		
		if (UserSettings.I.expert) {
			// Invoke delays count in scaled time, which runs again now that timeScale is 1.
			Invoke("ShowExpertMode",  0.33f);
		}

		if (levelNum != 1) {
			Invoke("PlayIntro", 0.15f);
		}
		
		PlayMusic();
		
		// OnFadeInComplete unsubscribes itself and disables the fade component until LoadLevel
		// enables it again for the fade-out.
		fade.FadeComplete += OnFadeInComplete;
		fade.FadeIn();
	}
	
	private void OnFadeInComplete() {
		fade.FadeComplete -= OnFadeInComplete;
		fade.enabled = false;
	}
	
	public static void PlayMusic() {
		// Requires a live World instance, because the clip comes from _world.
		FLD.Audio.PlayMusicWithCrossFade(_world.Music, 0.6f, 1, true);
	}
	
	public static void ResumeMusic () {
		
		// Dont play music if user has muted it
		if (FLD.Audio.IsMusicMuted) {
			return;
		}
		
		// When resuming reports false, the track is started again with a crossfade.
		if (!FLD.Audio.ResumeMusic(1.5f)) {
			PlayMusic();
		}
	}
	
	public static void LoadLevel(string levelName, float fadeTime) {
		Debug.Log("World.LoadLevel " + levelName + " fadeTime: " + fadeTime);
		// Without a fade component, for example before any World has woken, the stub scene is
		// loaded at once with no fade.
		if (fade == null) {
			Debug.Log("World.LoadLevel Fade == null ");
			StubLoader.LevelToLoad = levelName;
			Application.LoadLevel("StubLoader");
			return;
		}
		
		// setup stub loader for the next level
		StubLoader.LevelToLoad = levelName;
		
		fade.enabled = true;		
		// The stub scene is loaded only after the fade-out completes; StubLoader then loads
		// LevelToLoad.
		fade.FadeComplete += DoLoadLevel;
		fade.FadeOut(fadeTime);
	}
	
	private static void DoLoadLevel() {
		Debug.Log("World.LoadLevel FadeComplete Application.LoadLevel: (Stub first) " + StubLoader.LevelToLoad);
		Application.LoadLevel("StubLoader");
	}

	private void PlayIntro() {
		FLD.Audio.Play("intro", SfxIntro);
	}
	
	/// <summary>
	/// Counts up how many life orbs has been picked of
	/// so far on the current level
	/// </summary>
	public static void RegisterLifeOrb() {
		lifeOrbsOnLevel++;
	}
		
	private void ShowExpertMode() {
		hud.ShowMessage(Language.Get("EXPERT MODE!"), true);
		FLD.Audio.Play("expertmode", SfxExpertMode, vessel.transform);
	}
		
	void Update() {
		if (SignalUpdate!=null) {
			SignalUpdate();
		}
		// Walks backwards so RemoveAt does not shift entries not yet visited.
		for(int i=_frozenObjects.Count-1; i>=0; i--) {
			if (IsDefrosted(_frozenObjects[i].transform.position.z)) {
				(_frozenObjects[i] as IFreezable).Defrost();
				_frozenObjects.RemoveAt(i);
			}
		}
	}
	
	public static bool IsDefrosted(float z) {
		// Example with windowPosZ 1000: z from 400 to 1980 counts as defrosted, while IsFrozen is
		// true only above 2080 or below 400, so between 1980 and 2080 neither test fires.
		if (z>cameraFollow.windowPosZ+480+DefrostMargin) {
			return false;
		}
		if (z<cameraFollow.windowPosZ-FreezeMargin) {
			return false;
		}
		return true;
	}
	
	public static void AddToFrozenObjects(MonoBehaviour go) {
		_frozenObjects.Add(go);
	}
	
	public static bool IsAboutToShowOnScreen(float z, float height) {
		// Example: with windowPosZ 1000 and height 100, this is true while z is below 1620.
		return z-height < cameraFollow.windowPosZ+480+40;
	}
	
	public static void SetDifficultyTo(float d) {
		if (SignalDifficultyChanged!=null) {
			SignalDifficultyChanged(d);
		}
	}

	public static bool IsBeginningOfLevel1 {
		get {
			if (levelNum != 1) {
				return false;
			}
			return (vessel.transform.position.z < 9400f);
		}
	}
	
	/// <summary>
	/// Triggers the end of level.
	/// </summary>
	public static void TriggerEndOfLevel() {
		DarkNebulaMetrics.EndLevel(levelNum, UserSettings.I.expert);
		// Save last results in a static variable so that other scenes can use it for information
		LevelCompleteScreen.Result.CompletionTime = (Time.time-startTime);
		LevelCompleteScreen.Result.LevelNum = levelNum;
		LevelCompleteScreen.Result.OrbsOnLevel = lifeOrbsOnLevel;
		LevelCompleteScreen.Result.PlayerLostShields = vessel.ShieldsLostOnThisLevel;
		LevelCompleteScreen.Result.PlayerLivesLost = vessel.LivesLostOnThisLevel;
		LevelCompleteScreen.Result.OrbsCollected = vessel.OrbsCollectedOnThisLevel;
		LevelCompleteScreen.Result.Expert = UserSettings.I.expert;

		FLD.Audio.StopMusic(1.5f);
		LoadLevel("LevelComplete", 0.5f);
	}
	
	/// <summary>
	/// Trigger a flag.
	/// 
	/// Every time a flag is triggered, an event signal will be fired.
	/// 
	/// </summary>
	public static void TriggerFlag(int flag) {
		// Counts start at 0, so the first trigger of a flag sends 1 to listeners; flag 3 triggered
		// twice sends (3, 1) then (3, 2).
		if (!Flags.ContainsKey(flag)) {
			Flags[flag] = 0;
		}
		int v = ((int)Flags[flag])+1;
		Flags[flag] = v;
		if (SignalFlagChanged!=null) {
			SignalFlagChanged(flag, v);
		}
	}
	
	public static bool IsFrozen(float z) {
		if (z>cameraFollow.windowPosZ+480+FreezeMargin) {
			return true;
		}
		if (z<cameraFollow.windowPosZ-FreezeMargin) {
			return true;
		}
		return false;
	}
}
