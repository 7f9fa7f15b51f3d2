using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Utils {
	/// <summary>
	/// JSON text to and from lists (List of object), objects (Dictionary of string to object), strings,
	/// numbers (double), true/false and null.
	/// </summary>
	public static class FugaJSON {
		public static string jsonEncode(object value) {
			return JsonSerializer.Serialize(value);
		}

		/// <summary>
		/// Text that isn't JSON gives null.
		/// </summary>
		public static object jsonDecode(string json) {
			try {
				using (JsonDocument document = JsonDocument.Parse(json)) {
					return ToValue(document.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		private static object ToValue(JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				return e.EnumerateObject().ToDictionary(p => p.Name, p => ToValue(p.Value));
			case JsonValueKind.Array:
				return e.EnumerateArray().Select(ToValue).ToList();
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
