using UnityEngine;

/// <summary>
/// A button that shows itself pressed or released by swapping its sprite between two names.
/// </summary>
public class ToggleButton : MonoBehaviour {
	public delegate void ButtonUpHandler(ToggleButton source);
	public event ButtonUpHandler ButtonUpEvent;

	public string PressedSpriteName;
	public string ReleasedSpriteName;

	public void SetToggle(bool pressed) {
		tk2dSprite sprite = GetComponentInChildren<tk2dSprite>();
		sprite.spriteId = sprite.GetSpriteIdByName(pressed ? PressedSpriteName : ReleasedSpriteName);
	}

	void OnMouseUpAsButton() {
		if (enabled && ButtonUpEvent != null) ButtonUpEvent(this);
	}
}
