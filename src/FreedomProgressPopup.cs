/// <summary>
/// Shows how many of a region's animals were freed.
/// </summary>
public class FreedomProgressPopup : AlertPopup
{
	public FreedomProgressPopup(RegionData region) : base(region.title, "You have freed\n" + Core.zooData.GetFreedCountForRegion(region) + " animals here.", 100, false)
	{
	}
}
