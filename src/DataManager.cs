/*
 * Loads and saves a group of ManageableData pieces as one JSON file named after the slug in the
 * persistent data folder. Each piece is serialized to its own JSON string and stored under its
 * slug inside an outer JSON object. Update counts down and saves on a timer. A save also pushes
 * the data to the cloud when shouldSaveToCloud is set. On load, missing or unreadable data falls
 * back to each piece's defaults.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class DataManager
{
	public float SAVE_TIME = 8f;

	protected float _timeUntilSave;
	protected ManageableData[] _manageableDatas;
	
	public string slug;
	public bool shouldSaveToCloud;

	public bool wasDataCorrupt;

	/// <summary>
	/// The first timed save comes SAVE_TIME seconds after construction.
	/// </summary>
	public DataManager(string slug, params ManageableData[] manageableDatas)
	{
		this.slug = slug;
		_manageableDatas = manageableDatas;
		_timeUntilSave = SAVE_TIME;
	}
	
	private void LoadDefaults()
	{
		DZDebug.Log("Loading defaults for DataManager: "+slug);
		for (int i=0 ; i<_manageableDatas.Length ; i++) {
			_manageableDatas[i].InitDefault();
		}
	}
	
	public void Update()
	{
		// Example: with SAVE_TIME 8 and frames of about 0.016 seconds, a save happens roughly
		// every 500 frames.
		_timeUntilSave -= Time.deltaTime;
		if (_timeUntilSave <= 0){
			_timeUntilSave = SAVE_TIME;
			SaveDataToFile();
		}
	}
	
	public void LoadDataFromFile()
	{
		string dataString = string.Empty;
		string filePath = Application.persistentDataPath+Path.DirectorySeparatorChar+slug+".data";

		if (File.Exists(filePath)) {
			dataString = File.ReadAllText(filePath);
		}

		LoadDataFromString(dataString);
	}

	public void LoadDataFromString(string dataString)
	{
		if (dataString == null || dataString == string.Empty) {
			//No data, so must be first run or data was reset.
			DZDebug.Log("Loading defaults for "+slug);
			LoadDefaults();
			return;
		}

		Dictionary<string, object> json = Json.Deserialize(dataString) as Dictionary<string,object>;

		// Input that is not a JSON object lands here; wasDataCorrupt stays true afterwards because
		// nothing here resets it.
		if (json == null) {
			wasDataCorrupt = true;
			DZDebug.Log("couldn't deserialize "+dataString);
			LoadDefaults();
			return;
		}

		DZDebug.Log("loading "+slug);

		// Each piece is handled on its own: a slug missing from the file gets InitDefault, so a
		// piece with no saved entry still starts in a valid state.
		for (int i=0 ; i<_manageableDatas.Length ; i++) {
			ManageableData md = _manageableDatas[i];
			if (json.ContainsKey(md.slug)) {
				// The stored value is itself a JSON string, written that way by GetSaveDataString,
				// so it is deserialized a second time.
				string s = json[md.slug].ToString();
				md.InitWithJSON(Json.Deserialize(s) as Dictionary<string,object>);
			} else {
				md.InitDefault();
			}
		}
	}

	public string GetSaveDataString()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		
		for (int i=0 ; i<_manageableDatas.Length ; i++) {
			ManageableData md = _manageableDatas[i];
			// Example: a piece with slug player whose JSON is {"coins":5} is stored as the string
			// "{\"coins\":5}" under the key player.
			dict[md.slug] = Json.Serialize(md.GetJSON());
		}

		return Json.Serialize(dict);
	}
	
	public void SaveDataToFile()
	{
		DZDebug.Log("Saving DataManager: "+slug+"...");
		// Resetting here means a manual save also delays the next timed save by a full SAVE_TIME.
		_timeUntilSave = SAVE_TIME;

		string dataString = GetSaveDataString();

		string filePath = Application.persistentDataPath+Path.DirectorySeparatorChar+slug+".data";
		File.WriteAllText(filePath, dataString);

		// The cloud receives the same string that was written to the file, stored under this
		// manager's slug.
		if (shouldSaveToCloud) {
			Core.cloudManager.Save(slug, dataString);
			Core.cloudManager.SaveSummary();
		}
	}

	/// <summary>
	/// Removes only the file; the pieces in memory keep their values until they are loaded again.
	/// </summary>
	public void Clear()
	{
		string filePath = Application.persistentDataPath+Path.DirectorySeparatorChar+slug+".data";
		if (File.Exists(filePath)) {
			DZDebug.Log ("deleting "+filePath);
			File.Delete(filePath);
		}
	}
}
