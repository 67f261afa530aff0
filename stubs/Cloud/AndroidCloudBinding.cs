// Stand-in for the Android cloud key-value plug-in, not the real service: the file cloud.json in the data folder is the cloud, read at each GetInstance and written at each change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class AndroidCloudBinding
{
	string _path = Path.Combine(Application.persistentDataPath, "cloud.json");
	Dictionary<string, string> _values;

	AndroidCloudBinding()
	{
		_values = File.Exists(_path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(_path)) : new Dictionary<string, string>();
	}

	public static AndroidCloudBinding GetInstance()
	{
		return new AndroidCloudBinding();
	}

	public bool IsAvailable()
	{
		return Social.localUser.authenticated;
	}

	public void SetString(string key, string value)
	{
		_values[key] = value;
		SaveToCloud();
	}

	public string GetStringForKey(string key)
	{
		return _values.GetValueOrDefault(key);
	}

	public void RemoveStringForKey(string key)
	{
		_values.Remove(key);
		SaveToCloud();
	}

	public ICollection<string> GetAllKeys()
	{
		return _values.Keys;
	}

	public void SaveToCloud()
	{
		File.WriteAllText(_path, JsonSerializer.Serialize(_values));
	}
}
