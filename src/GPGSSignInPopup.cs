/// <summary>
/// Explains that an area (high scores, achievements, cloud services) needs a Google Play Games
/// sign-in, and signs in on Ok.
/// </summary>
public class GPGSSignInPopup : AlertPopup
{
	public GPGSSignInPopup(string area) : base("Google Play Games", "Sign in to Google Play\nGames to use " + area + ".", 120, true)
	{
		okButton.mainLabel.text = "Sign in";
		okButton.SignalTap += (b) => LeaderboardManager.Authenticate();
	}
}
