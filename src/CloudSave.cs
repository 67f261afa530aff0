/*
 * Reads one device's name, global data string and summary at construction, from cloud keys ending
 * in that device's slug. Load passes the global data to Core.globalDataManager.LoadDataFromString
 * and refreshes; Delete removes the same three keys.
 */
using UnityEngine;

public class CloudSave
{
	public string deviceSlug;
	public string deviceName;
	public string globalDataString;

	public CloudSaveSummary summary;

	public CloudSave(string deviceSlug)
	{
		this.deviceSlug = deviceSlug;
		deviceName = AndroidCloudBinding.GetInstance().GetStringForKey("device_name_"+deviceSlug);
		// The device_global_ key matches what CloudManager.Save writes when it is called with the
		// name global.
		globalDataString = AndroidCloudBinding.GetInstance().GetStringForKey("device_global_"+deviceSlug);

		summary = new CloudSaveSummary(AndroidCloudBinding.GetInstance().GetStringForKey("device_summary_"+deviceSlug));
	}

	public void Load()
	{
		Core.globalDataManager.LoadDataFromString(globalDataString);
		Core.Refresh();
	}

	public void Delete()
	{
		AndroidCloudBinding.GetInstance().RemoveStringForKey("device_name_"+deviceSlug);
		AndroidCloudBinding.GetInstance().RemoveStringForKey("device_global_"+deviceSlug);
		AndroidCloudBinding.GetInstance().RemoveStringForKey("device_summary_"+deviceSlug);
	}

}
