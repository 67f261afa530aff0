/// <summary>
/// Tells about a region and its animals.
/// </summary>
public class RegionInfoPopup : AlertPopup
{
	public RegionInfoPopup(RegionData region) : base(region.title, region.animalDatas.Count + " animals live here.", 100, false)
	{
	}
}
