// Stand-in for Unity's PlayerPrefs: whole numbers and strings kept in prefs.json in the data folder, written on Save (and at once by DeleteAll).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> _prefs;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "prefs.json"); }
		}

		internal static void Load()
		{
			_prefs = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (KeyValuePair<string, JsonElement> pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
			{
				_prefs[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? (object)pair.Value.GetInt32() : pair.Value.GetString();
			}
		}

		public static bool HasKey(string key)
		{
			return _prefs.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			object value;
			return _prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return _prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
		}

		public static void SetInt(string key, int value)
		{
			_prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			_prefs[key] = value;
		}

		public static void DeleteAll()
		{
			_prefs.Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(_prefs));
		}
	}
}
