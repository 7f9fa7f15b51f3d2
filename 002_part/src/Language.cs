/// <summary>
/// The string ids are the English texts, the only language there is.
/// </summary>
public static class Language {
	public static string Get(string id) {
		return id;
	}

	public static string Get(string id, int n) {
		return Get(id).Replace("%d", n.ToString());
	}
}
