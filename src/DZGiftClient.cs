using UnityEngine;

/// <summary>
/// Asks the maker's gift server for a gift. That server is not rebuilt: this plain stand-in
/// answers that there is no new gift.
/// </summary>
public class DZGiftClient : MonoBehaviour
{
	public static DZGiftClient instance;

	void Awake()
	{
		instance = this;
	}

	public void CheckForGift()
	{
		DZDebug.Log("gift check: nothing new");
	}
}
