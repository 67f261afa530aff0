using UnityEngine;

/// <summary>
/// Asks the player to rate the game, once: the tap is remembered and Rate opens the store page.
/// </summary>
public class AskForRatingCard : Card
{
	public AskForRatingCard() : base("rating", "ENJOYING THE ZOO?", SimpleButtonColor.Green)
	{
	}

	protected override bool HandleTap()
	{
		PlayerPrefs.SetInt("hasAskedForRating", 1);
		PlayerPrefs.Save();
		AlertPopup popup = new AlertPopup("Rate Us!", Config.RATE_ME_PROMPT, 110, true);
		popup.okButton.mainLabel.text = "Rate!";
		popup.okButton.SignalTap += (b) => Application.OpenURL(Config.RATE_ME_URL);
		Core.popupManager.ShowPopup(popup);
		return true;
	}
}
