/// <summary>
/// The star of a run; each value is its sprite frame.
/// </summary>
public enum StarValue {
	Bronze = 0,
	Silver = 1,
	Gold = 2
}
