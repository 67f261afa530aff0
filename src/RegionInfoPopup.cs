using System.Linq;

/// <summary>
/// Lists a region's animals by rarity and the price of its next rescue.
/// </summary>
public class RegionInfoPopup : AlertPopup
{
	public RegionInfoPopup(RegionData region) : base(region.title, string.Join("\n", new AnimalRarity[] { AnimalRarity.Common, AnimalRarity.Rare, AnimalRarity.Mythical }.Select(rarity =>
		rarity.name + ": " + string.Join(", ", region.GetAnimalsWithRarity(rarity).ConvertAll(animal => animal.GetAnimalTitle())))) + "\n\nA rescue costs\n" + DZUtils.Commafy(region.GetExploreCost().ToString()) + DZFonts.SPACE_COIN, 130, false)
	{
	}
}
