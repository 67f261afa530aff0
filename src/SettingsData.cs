/*
 * Holds the sound, music, sleep-notification and toddler-mode switches, with defaults used both at
 * construction and by Init. The switches round-trip through a dictionary under fixed keys.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// This device's settings; saved in the local data, not in the cloud.
/// </summary>
public class SettingsData : ManageableData
{
	public bool sfxOn;
	public bool musicOn;
	public bool shouldShowFirstAnimalSleepNotification;
	public bool shouldShowAllAnimalsSleepNotification;
	public bool toddlerModeOn;

	public SettingsData() : base("settings")
	{
		InitDefault();
	}

	public void Init()
	{
		InitDefault();
	}

	public override void InitDefault()
	{
		// Every switch defaults to on except toddler mode.
		sfxOn = musicOn = shouldShowFirstAnimalSleepNotification = shouldShowAllAnimalsSleepNotification = true;
		toddlerModeOn = false;
	}

	public override void InitWithJSON(Dictionary<string, object> dict)
	{
		// Every key is read with the Dictionary indexer, so a missing key throws
		// KeyNotFoundException rather than falling back to the default.
		sfxOn = Convert.ToBoolean(dict["sfxOn"]);
		musicOn = Convert.ToBoolean(dict["musicOn"]);
		// The two notification keys differ from the field names and must match those written in
		// GetJSON.
		shouldShowFirstAnimalSleepNotification = Convert.ToBoolean(dict["firstAnimalSleepNotification"]);
		shouldShowAllAnimalsSleepNotification = Convert.ToBoolean(dict["allAnimalsSleepNotification"]);
		toddlerModeOn = Convert.ToBoolean(dict["toddlerModeOn"]);
	}

	public override Dictionary<string, object> GetJSON()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict["sfxOn"] = sfxOn;
		dict["musicOn"] = musicOn;
		dict["firstAnimalSleepNotification"] = shouldShowFirstAnimalSleepNotification;
		dict["allAnimalsSleepNotification"] = shouldShowAllAnimalsSleepNotification;
		dict["toddlerModeOn"] = toddlerModeOn;
		return dict;
	}
}
