using UnityEngine;

/// <summary>
/// Simple scroll physics for mobile-like scrolling support
/// </summary>
public class ScrollPhysics
{
	public float position = 0;
	public float velocity = 0;
	public float spring = 10.5f;
	public float drag = 0.3f;
	
	public void Update(float time)
	{
		// Drag decays velocity linearly per step, so a drag times time of 1 or more stops or
		// reverses the motion.
		velocity *= (1-drag*time);
		position += velocity*time;
	}
	
	public void SpringToTarget(float targetPosition, float time)
	{
		// Hooke-style pull: velocity changes in proportion to the distance to the target.
		velocity += (targetPosition - position)*spring*time;
	}
}
