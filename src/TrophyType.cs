/*
 * Defines the trophy tiers as static instances in rising order, each with a color, a tier index
 * and the freed-animal count needed to reach it. GetTrophyTypeForFreedCount maps a freed count to
 * the highest tier reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrophyType
{
	public string name;
	public Color color;
	public int index;
	public int animalCount;
	public int discoMinutes;

	/// <summary>
	/// Must stay above the instances, because static initializers run in text order and each
	/// constructor adds to this list.
	/// </summary>
	public static List<TrophyType> allTrophies = new List<TrophyType>();
	public static TrophyType Pedestal = new TrophyType("Pedestal", 0x777166, -1);
	public static TrophyType Bronze = new TrophyType("Bronze", 0xCC8822, 1);
	public static TrophyType Silver = new TrophyType("Silver", 0xDDDDDD, 5);
	public static TrophyType Gold =   new TrophyType("Gold",   0xFFDD55, 10);
	public static TrophyType Diamond = new TrophyType("Diamond", 0x55CCFF, 15);

	public TrophyType(string name, uint hex, int discoMinutes)
	{
		this.name = name;
		color = RXColor.GetColorFromHex(hex);
		index = allTrophies.Count;
		// Pedestal to Diamond get index 0 to 4, so their thresholds are 0, 1, 2, 3 and 4 times
		// FREED_ANIMALS_PER_TROPHY.
		animalCount = index * Config.FREED_ANIMALS_PER_TROPHY;
		this.discoMinutes = discoMinutes;

		allTrophies.Add(this);
	}
	
	public static TrophyType GetTrophyTypeForFreedCount(int freedCount)
	{
		// Example: a freed count of twice FREED_ANIMALS_PER_TROPHY is not below Silver's threshold
		// but is below Gold's, so it returns Silver.
		if (freedCount < Bronze.animalCount) {
			return Pedestal;
		} else if (freedCount < Silver.animalCount) {
			return Bronze;
		} else if (freedCount < Gold.animalCount) {
			return Silver;
		} else if (freedCount < Diamond.animalCount) {
			return Gold;
		}
		
		return Diamond;
	}
}
