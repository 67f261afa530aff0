/// <summary>
/// Lists how many of each of a region's animals were freed and the trophy that earned.
/// </summary>
public class FreedomProgressPopup : AlertPopup
{
	public FreedomProgressPopup(RegionData region) : base(region.title + " Freedom", string.Join("\n", region.animalDatas.ConvertAll(animal => {
		TrophyType trophy = TrophyType.GetTrophyTypeForFreedCount(animal.GetFreedCount());
		return animal.GetAnimalTitle() + ": " + animal.GetFreedCount() + " freed" + (trophy == TrophyType.Pedestal ? string.Empty : ", " + trophy.name);
	})), 60 + 10 * region.animalDatas.Count, false)
	{
	}
}
