/*
 * Raises ButtonUpEvent with itself when released over the object, only while enabled.
 */
using UnityEngine;

public class SimpleButton : MonoBehaviour {
	public delegate void ButtonUpHandler(SimpleButton source);
	public event ButtonUpHandler ButtonUpEvent;

	void OnMouseUpAsButton() {
		if (enabled && ButtonUpEvent != null) ButtonUpEvent(this);
	}
}
