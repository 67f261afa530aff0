/// <summary>
/// Tells that a region's newspaper review went up.
/// </summary>
public class NewspaperCard : Card
{
	public RegionData region;
	public ReviewScore oldScore;
	public ReviewScore newScore;

	public NewspaperCard(RegionData region, ReviewScore oldScore, ReviewScore newScore)
	{
		this.region = region;
		this.oldScore = oldScore;
		this.newScore = newScore;
	}
}
