public class LevelCompleteTimeSection : LevelCompleteSection {
	/// <summary>
	/// Minutes, seconds and hundredths: 83.139 gives "1:23.14".
	/// </summary>
	public static string ToTimeString(float seconds) {
		int hundredths = (int)System.Math.Round(seconds * 100);
		return string.Format("{0}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}
}
