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
			
			bool didStartInfo = false;
			didStartInfo = DoRatingCheck();
		}
	}
    
	private bool DoRatingCheck()
	{
		if (Core.settingsData.toddlerModeOn) {
			return false;
		}
		
		bool bHasBeenAsked = false;
		if (PlayerPrefs.HasKey("hasAskedForRating")) {
			if (PlayerPrefs.GetInt("hasAskedForRating") == 1) {
				bHasBeenAsked = true;
			}
		}
		
		if (!bHasBeenAsked) {
			long htt = Core.playerData.totalInGameTicks/Constants.TICKS_IN_A_MINUTE;
			
			if (htt > 35) {
				Core.cardManager.AddCard(new AskForRatingCard());
				return true;
			}
		}
		return false;
	}
}
