using UnityEngine;

public class Hud : MonoBehaviour {
	/// <summary>
	/// Shows the text on the Hud's message text.
	/// </summary>
	public void ShowMessage(string text, bool flag) {
		GetComponentInChildren<SimpleText>().SetText(text);
	}
}
