/*
 * Once every 60 scaled seconds while a ZooSection exists, checks whether to add an
 * AskForRatingCard.
 */
using UnityEngine;

public class InfoManager
{
	public float secondsUntilCheckInfo = 60;
    
	public InfoManager()
	{
    
	}
    
	public void Update()
	{
		if (ZooSection.instance == null) {
			return;
		}
    
		secondsUntilCheckInfo -= (float)(Time.deltaTime * Config.ACCOUNTANT_TIME_MULTIPLIER);
		if (secondsUntilCheckInfo <= 0) {
			secondsUntilCheckInfo = 60;
			
			DoRatingCheck();
		}
	}
    
	/// <summary>
	/// Skipped in toddler mode or when the PlayerPrefs key hasAskedForRating holds 1. The minute
	/// count uses integer division, so 35 minutes and 59 seconds still reads as 35 and does not
	/// pass.
	/// </summary>
	private bool DoRatingCheck()
	{
		if (Core.settingsData.toddlerModeOn) {
			return false;
		}
		
		bool hasBeenAsked = false;
		if (PlayerPrefs.HasKey("hasAskedForRating")) {
			if (PlayerPrefs.GetInt("hasAskedForRating") == 1) {
				hasBeenAsked = true;
			}
		}
		
		if (!hasBeenAsked) {
			long inGameMinutes = Core.playerData.totalInGameTicks/Constants.TICKS_IN_A_MINUTE;
			
			if (inGameMinutes > 35) {
				Core.cardManager.AddCard(new AskForRatingCard());
				return true;
			}
		}
		return false;
	}
}
