/// <summary>
/// Shows a region's newspaper review.
/// </summary>
public class PaperReviewPopup : AlertPopup
{
	public PaperReviewPopup(RegionData region, ReviewScore score, bool isDiamond) : base(region.newspaperTitle, "Grade: " + score.scoreStr, 100, false)
	{
	}
}
