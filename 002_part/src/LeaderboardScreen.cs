/*
 * Runs the leaderboard scene. A level flipper picks the level, the view's header toggles pick
 * normal or expert, and each change reloads rows from LocalLeaderboard into LeaderboardView.
 * _levelIndex and _expert hold the current choice, so each handler re-feeds the list with the
 * other half unchanged. Go back fades out and loads MainMenu, and _isEnabled guards against repeat
 * presses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Utils;
using System;
using System.Xml.Serialization;

public class LeaderboardScreen : MonoBehaviour
{
	private enum TimePeriod
	{
		AllTime,
		ThisWeek,
		Today
	}
	
	public GameObject GfxLeaderboardFlipper;
	public GameObject GfxLevelFlipper;
	public GameObject GfxTimePeriodFlipper;
	public GameObject GfxGoBackButton;
	public GameObject GfxLeaderboardView;
		
	private CameraFade fade;
	private int _levelIndex;
	private bool _expert;
	private LeaderboardView _leaderboardView;
	private bool _isEnabled = true;

	private void TestSerialization()
	{
		var entry = new LeaderboardEntryVO
		{
			name = "First!",
			time = 83.139f,
			expert = true,
			date = DateTime.Now,
		};

		var entries = new List<object>();
		entries.Add(LeaderboardEntry.Serialize(entry));
		
		var json = FugaJSON.jsonEncode(entries);

		Debug.Log("json: " + json);
		Debug.Log("e: " + entry);

		var decoded = FugaJSON.jsonDecode(json);

		if(decoded is List<object>)
		{
			var decodedEntries = (List<object>)decoded;
			foreach(object o in decodedEntries)
			{
				Debug.Log("o=" + o);
				var result = LeaderboardEntry.Deserialize((Dictionary<string, object>)o);
				var reencoded = new List<object>();
				reencoded.Add(LeaderboardEntry.Serialize(result));
				var reencodedJson = FugaJSON.jsonEncode(reencoded);
				Debug.Log("jsonr: " + reencodedJson);
			}
		}
		else
		{
			Debug.Log("result != List");
		}
	}

	private void Start()
	{
		fade = gameObject.AddComponent<CameraFade>();
		fade.FadeIn();
		
		_leaderboardView = GfxLeaderboardView.GetComponent<LeaderboardView>();
		_leaderboardView.EventDifficultyChanged += FeedLeaderboardList;

		GfxGoBackButton.GetComponent<SimpleButton>().ButtonUpEvent += HandleButtonUpEvent;

		// The level flipper takes the leaderboard flipper's spot; that flipper and the time-period
		// flipper are hidden.
		GfxLevelFlipper.transform.position = GfxLeaderboardFlipper.transform.position;
		
		GfxLeaderboardFlipper.SetActiveRecursively(false);
		
		string[] levelNames = new string[10];
		for(int i=0; i<levelNames.Length; i++)
		{
			// Labels are one-based: index 0 reads the LEVEL string followed by " 1".
			levelNames[i] = Language.Get("LEVEL") + " " + (i+1);
		}

		GfxLevelFlipper.GetComponent<FlipperButtonMultipleValues>().Init(0, levelNames, "LEADERBOARD");
		GfxLevelFlipper.GetComponent<FlipperButtonMultipleValues>().EventValueChanged += LevelChanged;
		
		GfxTimePeriodFlipper.SetActiveRecursively(false);
		
		// LeaderboardView reads this flag only in FixAspect, which runs from its own Start.
		_leaderboardView.SetUseLargeView();
		// Starts at the saved difficulty; _levelIndex is still 0, which matches the flipper's
		// initial value.
		FeedLeaderboardList(UserSettings.I.expert);
	}

	private void OnDisable()
	{
		// Removes the handler so the header toggles no longer feed a disabled screen.
		_leaderboardView.EventDifficultyChanged -= FeedLeaderboardList;
		_leaderboardView = null;
	}

	private void LevelChanged(int pLevelIndex)
	{
		_levelIndex = pLevelIndex;
		FeedLeaderboardList(_expert);
	}
	
	private void FeedLeaderboardList(bool pExpert)
	{
		_expert = pExpert;
		// LocalLeaderboard takes a one-based level, so flipper index 3 asks for level 4.
		_leaderboardView.SetList(new LocalLeaderboard().GetList(_expert, _levelIndex+1), _expert);
	}
	
	private void HandleButtonUpEvent(SimpleButton source)
	{
		if(!_isEnabled) return;
		StartCoroutine(LoadLevel("MainMenu"));
	}

	private void Update()
	{
	}
	
	private IEnumerator LoadLevel(string levelName)
	{
		_isEnabled = false;
		
		fade.FadeOut();

		yield return new WaitForSeconds(0.5f);
		
		Application.LoadLevel(levelName);
	}
}
