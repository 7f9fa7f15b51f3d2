using UnityEngine;

/// <summary>
/// The player's vessel, with what it lost and collected on this level.
/// </summary>
public class Vessel : MonoBehaviour {
	public int ShieldsLostOnThisLevel;
	public int LivesLostOnThisLevel;
	public int OrbsCollectedOnThisLevel;
}
