/*
 * Shows a trailer button and a go-back button; the buy button is hidden and the trailer button is
 * moved into its place. Go back disables both live buttons, fades out and loads MainMenu after one
 * second.
 */
using UnityEngine;
using System.Collections;
using Utils;
using System.Xml.Serialization;

public class EpisodeTwoScreen : MonoBehaviour
{
	public GameObject btn0;
	public GameObject btn1;
	public GameObject btn2;
	
	private CameraFade fade;

	private bool _isEnabled = true;

	private void Start()
	{
		Time.timeScale = 1;
		
		fade = gameObject.AddComponent<CameraFade>();
		fade.FadeIn();

		btn0.GetComponentInChildren<SimpleText>().SetStringID("VIEW TRAILER");
		btn0.GetComponentInChildren<SimpleButton>().ButtonUpEvent += onViewTrailer;
		
		btn1.GetComponentInChildren<SimpleText>().SetStringID("BUY EP2");
		btn1.GetComponentInChildren<SimpleButton>().ButtonUpEvent += onBuyEpisodeTwo;

		// The trailer button takes the buy button's spot, since btn1 is deactivated just below.
		btn0.transform.position = btn1.transform.position;

		btn1.SetActiveRecursively(false);
		
		btn2.GetComponentInChildren<SimpleText>().SetStringID("GO BACK");
		btn2.GetComponentInChildren<SimpleButton>().ButtonUpEvent += onMainMenu;
	}
	
	private void SetEnabled(bool on)
	{
		_isEnabled = on;
		
		btn0.GetComponentInChildren<SimpleButton>().enabled = on;
		btn2.GetComponentInChildren<SimpleButton>().enabled = on;
	}
	
	/// <summary>
	/// Opens the trailer link, while the scene stays loaded and the buttons stay enabled.
	/// </summary>
	private void onViewTrailer(SimpleButton source)
	{
		Application.OpenURL("http://www.youtube.com/watch?v=-oTR_MO4k1Y");
	}
	
	private void onBuyEpisodeTwo(SimpleButton source)
	{
		
	}
	
	private IEnumerator LoadLevel(string levelName)
	{
		fade.FadeOut();
		yield return new WaitForSeconds(1);
		Application.LoadLevel(levelName);
	}
	
	private void onMainMenu(SimpleButton source)
	{
		MainMenu();
	}
	
	private void MainMenu()
	{
		// Disabling first stops a second press during the fade from starting another load.
		SetEnabled(false);
		StartCoroutine(LoadLevel("MainMenu"));
	}

	private void Update()
	{
	}
}
