/// <summary>
/// Shows the coins earned while the player was away; later sums are added while it shows.
/// </summary>
public class WhileYouWereAwayPopup : AlertPopup
{
	private int _coinsEarned;

	public WhileYouWereAwayPopup(int coinsEarned) : base("While you were away", string.Empty, 100, false)
	{
		needsCoinsLabel = true;
		UpdateCoinsEarned(coinsEarned);
	}

	public void UpdateCoinsEarned(int coinsEarned)
	{
		_coinsEarned += coinsEarned;
		messageLabel.text = "Your zoo earned\n" + DZUtils.Commafy(_coinsEarned.ToString()) + " coins!";
	}
}
