using UnityEngine;

public class LevelSelectGfx : MonoBehaviour {
	/// <summary>
	/// Shows the level marker when the level is selected and hides it when not.
	/// </summary>
	public void SetState(bool selected) {
		renderer.enabled = selected;
	}
}
