/*
 * Keeps a tk2dAnimatedSprite stopped until its renderer becomes visible, then plays it, and pauses
 * it when it leaves view; _isStarted prevents repeated Play or Pause calls.
 */
using UnityEngine;

public class PlayWhenVisible : MonoBehaviour {

	private tk2dAnimatedSprite _sprite;
	private bool _isStarted;

	void Awake () {
		_sprite = GetComponent<tk2dAnimatedSprite>();
		_sprite.Stop();
	}

	void OnBecameVisible() {
		if (_isStarted || _sprite == null) {
			return;
		}

		_isStarted = true;
		_sprite.Play();
	}

	void OnBecameInvisible() {
		if (!_isStarted || _sprite == null) {
			return;
		}

		_isStarted = false;
		_sprite.Pause();
	}
}
