using UnityEngine;

/// <summary>
/// Asks the maker's news server for news. That server is not rebuilt: this plain stand-in answers
/// that there is no news.
/// </summary>
public class DZNews : MonoBehaviour
{
	public static DZNews instance;

	void Awake()
	{
		instance = this;
	}

	public void CheckForNews()
	{
		DZDebug.Log("news check: nothing new");
	}
}
