/// <summary>
/// Tells that a region's newspaper review went up and shows the new review.
/// </summary>
public class NewspaperCard : Card
{
	public RegionData region;
	public ReviewScore newScore;

	public NewspaperCard(RegionData region, ReviewScore oldScore, ReviewScore newScore) : base("paper" + region.slug, region.title.ToUpper() + " REVIEW: " + newScore.scoreStr + "!", SimpleButtonColor.Orange)
	{
		this.region = region;
		this.newScore = newScore;
	}

	protected override bool HandleTap()
	{
		Core.tutor.DoNewspapersTutorial(() => Core.popupManager.ShowPopup(new PaperReviewPopup(region, newScore, false)));
		return true;
	}
}
