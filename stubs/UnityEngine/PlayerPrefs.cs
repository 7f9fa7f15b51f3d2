// Stands in for the Unity engine's PlayerPrefs: kept in PlayerPrefs.txt in the working directory,
// one key<TAB>value line each, read at first use and written by Save.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> _values;

		static Dictionary<string, string> Values {
			get {
				if (_values == null) {
					_values = new Dictionary<string, string>();
					if (File.Exists(FileName)) {
						foreach (string[] pair in File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2)) _values[pair[0]] = pair[1];
					}
				}
				return _values;
			}
		}

		public static int GetInt(string key) {
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
		}

		public static string GetString(string key) {
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static void Save() {
			File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll() {
			Values.Clear();
		}
	}
}
