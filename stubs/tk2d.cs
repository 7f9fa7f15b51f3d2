// Stands in for the tk2d sprite library (outside code): sprites pick a name out of their collection
// of placeholder names, which the scene fills; animated sprites step through it.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	public int spriteId;
	public string[] spriteNames = new string[0];

	public int GetSpriteIdByName(string name) {
		return System.Array.IndexOf(spriteNames, name);
	}
}

public class tk2dSprite : tk2dBaseSprite {
}

public class tk2dAnimatedSprite : tk2dSprite {
	public float fps = 10;
	bool _playing;
	float _time;

	public void Play() {
		_playing = true;
	}

	public void Stop() {
		_playing = false;
		_time = 0;
		spriteId = 0;
	}

	public void Pause() {
		_playing = false;
	}

	void Update() {
		if (!_playing) return;
		_time += Time.deltaTime;
		spriteId = (int)(_time * fps) % spriteNames.Length;
	}
}
