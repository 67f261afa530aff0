/// <summary>
/// Tells that a region earned its statue garden.
/// </summary>
public class GardenTrophyCard : Card
{
	public RegionData region;

	public GardenTrophyCard(RegionData region)
	{
		this.region = region;
	}
}
