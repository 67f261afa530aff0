/*
 * Keeps per-device game saves in Android cloud key-value storage. Each key is device_, then a
 * name, an underscore and this device's slug. The slug is made once and kept in PlayerPrefs, so
 * every run of the same install writes the same keys. DataManager calls Save and SaveSummary after
 * a file save when its shouldSaveToCloud is set. LoadCloudSaves builds a CloudSave for each device
 * that has written a name key, and LoadBestSave picks among those. isAvailable is read from the
 * binding in the constructor and refreshed only through CheckAvailability.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CloudManager
{
	public string deviceSlug;
	public bool isAvailable;
	public string simpleName = "Cloud";

	public CloudManager()
	{
		simpleName = "Cloud";

		// The stored slug is reused so this device's cloud keys stay the same; a new random
		// 20-character slug is made and stored only when none exists yet.
		if (PlayerPrefs.HasKey("DeviceSlug")) {
			deviceSlug = PlayerPrefs.GetString("DeviceSlug");
		} else {
			deviceSlug = RXRandom.GenerateRandomString(20);
			PlayerPrefs.SetString("DeviceSlug", deviceSlug);
		}
		CheckAvailability();
	}

	public void CheckAvailability()
	{
		isAvailable = AndroidCloudBinding.GetInstance().IsAvailable();
	}

	public void Save(string name, string dataString)
	{
		if (!isAvailable) {
			return;
		}

		// Example: name summary with slug abc gives the key device_summary_abc, the form CloudSave
		// reads back.
		AndroidCloudBinding.GetInstance().SetString("device_"+name+"_"+deviceSlug, dataString);

	}

	/// <summary>
	/// The summary is stored next to the full data so another device can compare progress by xp
	/// without loading the whole save. The name key written here is what LoadCloudSaves looks for
	/// to find devices.
	/// </summary>
	public void SaveSummary()
	{
		Dictionary<string, string> df = new Dictionary<string, string>();
		df.Add("version", Core.dataVersion.ToString());
		df.Add("ticks", Core.playerData.ticks.ToString());
		df.Add("coins", Core.playerData.coins.ToString());
		df.Add("bux", Core.playerData.bux.ToString());
		df.Add("xp", Core.playerData.xp.ToString());
		df.Add("animalsInZoo", Core.zooData.GetZooAnimalCount().ToString());
		df.Add("animalsFreed", Core.zooData.GetZooFreedCount().ToString());
		df.Add("zoopediaPurchased", StoreManager.ZoopediaPurchased? "1" : "0");
		string dataString = DZUtils.StringifyStringDict(df);
		Save("summary", dataString);
		Save("name", "Android Device");

		AndroidCloudBinding.GetInstance().SaveToCloud();

	}

	public List<CloudSave> LoadCloudSaves()
	{
		List<CloudSave> cloudSaves = new List<CloudSave>();
		
		foreach(string key in AndroidCloudBinding.GetInstance().GetAllKeys()) {
			string key2 = key as string;
			
			// Only name keys mark a device; for device_name_abc, Split gives device, name and abc,
			// so index 2 is the slug handed to CloudSave.
			if (key2.Contains("device_name")) {
				string deviceName = key2.Split('_')[2];
				CloudSave cloudSave = new CloudSave(deviceName);
				cloudSaves.Add(cloudSave);
			}
		}
		return cloudSaves;
	}

	public void DeleteAllSaves() {
		List<CloudSave> cloudSaves = LoadCloudSaves();
		for (int i=0 ; i<cloudSaves.Count ; i++) {
			cloudSaves[i].Delete();
		}
	}

	/// <summary>
	/// Returns the save from another device with the most xp, but only if that xp is above the
	/// local player's; otherwise null. Because the comparison is strict, the first save found wins
	/// a tie.
	/// </summary>
	public CloudSave LoadBestSave()
	{
		if (!isAvailable) {
			return null;
		}

		List<CloudSave> cloudSaves = LoadCloudSaves();

		CloudSave bestSave = null;
		for (int i=0 ; i<cloudSaves.Count ; i++) {
			CloudSave cloudSave = cloudSaves[i];
			// Any listed save with zoopediaPurchased set to 1 marks the purchase locally,
			// including this device's own save and saves that are not chosen.
			if (cloudSave.summary.zoopediaPurchased == 1) {
				StoreManager.SetZoopediaPurchased(true);
			}
			if (cloudSave.deviceSlug != deviceSlug && cloudSave.summary.xp > Core.playerData.xp) {
				if (bestSave == null) {
					bestSave = cloudSave;
				} else if (bestSave.summary.xp < cloudSave.summary.xp) {
					bestSave = cloudSave;
				}
			}
		}
		return bestSave;
	}
}
