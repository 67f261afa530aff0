using UnityEngine;
using Xunit;
using static TestData;

public class RegionTests
{
	static void OpenHangar()
	{
		Tap("MAP");
		Tap("HELIPAD");
		Tap("AIRCRAFT HANGAR");
	}

	[Fact]
	public void AnAircraftBoughtWithCoinsMakesItsRegionCurrentAndOneTooDearIsRefused()
	{
		// Enough animals for the second region's tier, not enough coins for its aircraft.
		Host.Start(NewSave(() => {
			Core.zooData.AddAnimalToZoo(Core.animalPedia.GetAnimalWithSlug("Duck"));
			// The duck count meets the second region's tier, so only coins can refuse its
			// aircraft.
			Core.zooData.penDatas[0].count = Core.animalPedia.regions[1].tier.numAnimals;
		}));
		RegionData farm = Core.animalPedia.regions[0], outback = Core.animalPedia.regions[1];
		int coins = Core.playerData.coins;
		OpenHangar();
		Tap("Buy " + farm.aircraft.title);
		Tap("Buy!");
		Assert.Same(farm, Core.playerData.currentRegion);
		// Buying makes the Farm current and takes its aircraft cost.
		Assert.Equal(coins - farm.aircraftCost, Core.playerData.coins);

		OpenHangar();
		Tap("Buy " + outback.aircraft.title);
		Tap("Buy!");
		Assert.True(Shows("Not Enough Coins"));
		Assert.Same(farm, Core.playerData.currentRegion);
		Assert.False(outback.HasBeenUnlocked());
		// A refused purchase takes no coins and unlocks nothing.
		Assert.Equal(coins - farm.aircraftCost, Core.playerData.coins);
	}
}
