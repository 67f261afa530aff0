// Stand-in for MiniJSON's Json: reads and writes JSON text over System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public static class Json
{
	// Objects come back as Dictionary<string, object>, arrays as List<object>, whole numbers as long,
	// other numbers as double; text that is not JSON gives null.
	public static object Deserialize(string json)
	{
		try
		{
			using (JsonDocument document = JsonDocument.Parse(json))
			{
				return Read(document.RootElement);
			}
		}
		catch (JsonException)
		{
			return null;
		}
	}

	public static string Serialize(object obj) => JsonSerializer.Serialize(obj);

	private static object Read(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject()) dict[property.Name] = Read(property.Value);
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray()) list.Add(Read(item));
				return list;
			case JsonValueKind.String: return element.GetString();
			case JsonValueKind.Number: return element.TryGetInt64(out long whole) ? whole : (object)element.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
