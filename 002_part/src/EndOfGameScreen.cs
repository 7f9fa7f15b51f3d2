/*
 * Runs the end-of-game scene. Start fades the camera in, switches the title and button text to
 * string IDs and hooks up the button. A press disables the button, fades out and, half a second
 * later, loads either YouAreGood or MainMenu.
 */
using UnityEngine;
using System.Collections;
using Utils;
using System.Xml.Serialization;

public class EndOfGameScreen : MonoBehaviour
{
	public GameObject btn1;
	public GameObject title;

	private CameraFade fade;

	private void Start()
	{
		// WaitForSeconds in LoadLevel counts scaled time, so a time scale of zero would stall the
		// scene change.
		Time.timeScale = 1;
		
		fade = gameObject.AddComponent<CameraFade>();
		fade.FadeIn();

		title.GetComponentInChildren<SimpleText>().UseCurrentTextAsStringID();
		btn1.GetComponentInChildren<SimpleText>().UseCurrentTextAsStringID();
		
		btn1.GetComponentInChildren<SimpleButton>().ButtonUpEvent += onMainMenu;
	}
	
	private void SetEnabled()
	{
		SetEnabled(true);
	}
	
	private void SetEnabled(bool on)
	{
		btn1.GetComponentInChildren<SimpleButton>().enabled = on;
	}
	
	private IEnumerator LoadLevel(string levelName)
	{
		fade.FadeOut();
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(levelName);
	}
	
	private void onMainMenu(SimpleButton source)
	{
		SetEnabled(false);
		if (GetShowYouAreGoodScreen())
		{
			StartCoroutine(LoadLevel("YouAreGood"));
		}
		else
		{
			StartCoroutine(LoadLevel("MainMenu"));
		}
	}
	
	/// <summary>
	/// Returns true at most once, because it stores the shown flag before returning true. If levels
	/// 1 to 10 are all gold at the current difficulty, the screen is skipped.
	/// </summary>
	private bool GetShowYouAreGoodScreen()
	{
		if (UserSettings.I.GetIsAllGold(1, 10, UserSettings.I.expert))
		{
			return false;
		}
		
		if (UserSettings.I.GetHasShownYouAreGood())
		{
			return false;
		}
		
		UserSettings.I.SetHasShownYouAreGood(true);
		
		return true;
	}
}
