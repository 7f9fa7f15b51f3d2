/*
 * In Start, loads the scene named by LevelToLoad, which World.LoadLevel sets beforehand.
 */
using UnityEngine;

public class StubLoader : MonoBehaviour {
	
	public static string LevelToLoad;
	
	void Start () {
		Debug.Log("StubLoader.Load " + LevelToLoad);
		Application.LoadLevel(LevelToLoad);
	}
}
