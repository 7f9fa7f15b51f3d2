using UnityEngine;

public class CameraFollow : MonoBehaviour {
	/// <summary>
	/// The z of the camera window, which World's freeze rules measure from.
	/// </summary>
	public float windowPosZ;
}
