/*
 * Shows a splash image scaled to fit and centered on screen, then loads the next scene after
 * waitTime seconds. skipDelay sets canSkip after one second, after which Update lets any key,
 * touch or left click load the next scene early.
 */
using UnityEngine;
using System.Collections;

public class SplashController : MonoBehaviour {
	bool canSkip;
	public float waitTime = 3;
	IEnumerator Start()
	{
        StartCoroutine(skipDelay());

		GUITexture texture = (GUITexture) FindObjectOfType(typeof(GUITexture));
		if (texture!=null)
		{
			Rect rect = texture.pixelInset;
			// Fit SplashScreen
			if (rect.width > Screen.width)
			{
				rect.width = Screen.width * 0.75f;
				// Keeps the aspect ratio: a 1600x800 image on an 800-wide screen becomes 600x300.
				rect.height = rect.height * (rect.width/texture.pixelInset.width);
			}
			if (rect.height > Screen.height)
			{
				// Saved because rect.height is overwritten before the width ratio is taken.
				float previousHeight = rect.height;
				rect.height = Screen.height * 0.75f;
				rect.width = rect.width * (rect.height/previousHeight);
			}
			float deltaWidth = Screen.width - rect.width;
			float deltaHeight = Screen.height - rect.height;

			rect.x = deltaWidth/2;
			rect.y = deltaHeight/2;
			texture.pixelInset = rect;
		}
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(Application.loadedLevel+1);
	}

    IEnumerator skipDelay()
    {
        yield return new WaitForSeconds(1.0f);
        canSkip = true;
    }

	void Update()
	{
        if (canSkip)
        {
            if (Input.anyKeyDown || Input.touchCount > 0 || Input.GetMouseButtonDown(0))
                Application.LoadLevel(Application.loadedLevel + 1);
        }
	}

}
