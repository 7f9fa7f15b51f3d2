using UnityEngine;

/// <summary>
/// A full-screen overlay colour whose alpha runs from opaque to clear (FadeIn) or from clear to opaque
/// (FadeOut) in scaled time. A disabled fade stands still.
/// </summary>
public class CameraFade : MonoBehaviour {
	public delegate void FadeCompleteHandler();
	public event FadeCompleteHandler FadeComplete;

	private Color _color = Color.black;
	private float _fromAlpha, _toAlpha, _duration, _elapsed;
	private bool _fading;

	public void SetScreenOverlayColor(Color color) {
		_color = color;
	}

	public void FadeIn() {
		Fade(1, 0, 0.5f);
	}

	public void FadeOut() {
		FadeOut(0.5f);
	}

	public void FadeOut(float seconds) {
		Fade(0, 1, seconds);
	}

	private void Fade(float from, float to, float seconds) {
		_fromAlpha = from;
		_toAlpha = to;
		_duration = seconds;
		_elapsed = 0;
		_color.a = from;
		_fading = true;
	}

	void Update() {
		if (!_fading) return;
		_elapsed += Time.deltaTime;
		float n = _duration > 0 ? Mathf.Clamp01(_elapsed / _duration) : 1;
		_color.a = _fromAlpha + (_toAlpha - _fromAlpha) * n;
		if (n < 1) return;
		_fading = false;
		if (FadeComplete != null) FadeComplete();
	}
}
