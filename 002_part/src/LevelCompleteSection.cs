using UnityEngine;

/// <summary>
/// One section of the level-complete screen. It begins when the screen sets startTime, shows its star
/// at starAnimationBeginTime after that and is done after animationDuration.
/// </summary>
public class LevelCompleteSection : MonoBehaviour {
	public GameObject Title;
	public GameObject Value;
	public float animationDuration;
	public float starAnimationBeginTime;
	public float TickDuration;
	public float startTime;
	public StarValue StarResult;

	private tk2dSprite _star;

	public virtual void Start() {
		_star = GetComponentInChildren<tk2dSprite>();
		_star.renderer.enabled = false;
	}

	public virtual void Update() {
		if (startTime == 0 || _star.renderer.enabled || Time.time - startTime < starAnimationBeginTime) return;
		string prefix = UserSettings.I.expert ? "SkillstarsExpert/" : "Skillstars/";
		_star.spriteId = _star.GetSpriteIdByName(prefix + (int)StarResult);
		_star.renderer.enabled = true;
	}
}
