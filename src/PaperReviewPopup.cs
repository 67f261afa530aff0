/// <summary>
/// Shows a region's newspaper with its review for the given grade.
/// </summary>
public class PaperReviewPopup : AlertPopup
{
	public PaperReviewPopup(RegionData region, ReviewScore score, bool isDiamond) : base(region.newspaperTitle, (isDiamond ? "A DIAMOND ZOO!\n" : string.Empty) + Core.paperboy.GetReviewQuoteForRegion(region, score), 130, false)
	{
		contentContainer.AddChildAtIndex(new FSprite(region.newspaperPath), 0);
	}
}
