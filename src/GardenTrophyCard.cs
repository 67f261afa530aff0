/// <summary>
/// Tells that a region earned its statue garden and goes to it.
/// </summary>
public class GardenTrophyCard : Card
{
	public RegionData region;

	public GardenTrophyCard(RegionData region) : base("garden" + region.slug, "NEW " + region.title.ToUpper() + " GARDEN!", SimpleButtonColor.Cyan)
	{
		this.region = region;
	}

	protected override bool HandleTap()
	{
		GoToLot(lotData => lotData is GardenLotData && ((GardenLotData)lotData).region == region);
		return true;
	}

	public override bool IsValid()
	{
		return base.IsValid() && region.HasGarden();
	}
}
