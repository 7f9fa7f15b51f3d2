using UnityEngine;

public class SimpleText : MonoBehaviour {
	public string text;

	public void SetText(string text) {
		this.text = text;
	}

	public void SetStringID(string id) {
		SetText(Language.Get(id));
	}

	/// <summary>
	/// Takes the text set in the scene as the string id.
	/// </summary>
	public void UseCurrentTextAsStringID() {
		SetStringID(text);
	}
}
