// Stand-in for MiniJSON, not that library: Deserialize hands on to System.Text.Json and gives
// objects as dictionaries, arrays as lists, whole numbers as long, others as double.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json)) {
				return Convert(document.RootElement);
			}
		}

		private static object Convert(JsonElement element)
		{
			long whole;
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
			case JsonValueKind.Array:
				return element.EnumerateArray().Select(Convert).ToList();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				return element.TryGetInt64(out whole) ? whole : (object)element.GetDouble();
			case JsonValueKind.True:
			case JsonValueKind.False:
				return element.GetBoolean();
			default:
				return null;
			}
		}
	}
}
