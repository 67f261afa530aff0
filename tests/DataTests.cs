using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void SavedBlocksLoadBackOnTheNextStart()
	{
		string folder = TestData.NewFolder();
		Host.Start(folder);
		AnimalData animal = Core.animalPedia.regions[0].animalDatas[0];
		Core.zooData.AddAnimalToZoo(animal);
		Core.zooData.AddAnimalToZoo(animal);
		Core.playerData.coins = 1234;
		Core.playerData.currentRegion = Core.animalPedia.regions[1];
		Core.playerData.tutorialAccounts.Set("FiveAnimal", 1);
		Core.settingsData.musicOn = false;
		Core.instance.SaveAllData();

		Host.Start(folder);

		Assert.Equal(1234, Core.playerData.coins);
		Assert.Same(Core.animalPedia.regions[1], Core.playerData.currentRegion);
		Assert.Equal(1, Core.playerData.tutorialAccounts.Get("FiveAnimal"));
		Assert.False(Core.settingsData.musicOn);
		PenData pen = Assert.Single(Core.zooData.penDatas);
		Assert.Equal(animal.slug, pen.animalData.slug);
		Assert.Equal(2, pen.count);
		Assert.False(Core.globalDataManager.wasDataCorrupt);
	}

	[Fact]
	public void CorruptSaveFileGivesDefaults()
	{
		string folder = TestData.NewFolder();
		File.WriteAllText(Path.Combine(folder, "global.data"), "{not json");

		Host.Start(folder);

		Assert.True(Core.globalDataManager.wasDataCorrupt);
		// 200 coins is the default start.
		Assert.Equal(200, Core.playerData.coins);
		Assert.Equal(0, Core.playerData.tutorialAccounts.Get("FiveAnimal"));
	}

	[Fact]
	public void AwakePenEarnsCoinsUntilItFallsAsleep()
	{
		Host.Start(TestData.NewFolder());
		AnimalData animal = Core.animalPedia.regions[0].animalDatas[0];
		animal.SetCoins(30);
		Core.zooData.AddAnimalToZoo(animal);
		PenData pen = Core.zooData.penDatas[0];
		// Skips building so the pen earns at once.
		pen.buildTimer.ticksLeft = 0;
		pen.awakeTimer.ticksLeft = 3 * TimeSpan.TicksPerMinute;
		int coins = Core.playerData.coins;
		int earned = Core.statsData.totalCoinsEarned;

		// Two minutes back gives two minutes of earnings on the next frame: 30 × 2 = 60.
		Core.playerData.ticks = DateTime.UtcNow.Ticks - 2 * TimeSpan.TicksPerMinute;
		Host.Frame();
		Assert.Equal(coins + 60, Core.playerData.coins);
		Assert.Equal(earned + 60, Core.statsData.totalCoinsEarned);
		Assert.Equal(PenMode.Normal, pen.penMode);

		// Only one awake minute is left of the three, so 30 more coins come (about 90 in all), and
		// the pen sleeps.
		Core.playerData.ticks = DateTime.UtcNow.Ticks - 10 * TimeSpan.TicksPerMinute;
		Host.Frame();
		// The last minute's coins, less at most one lost to rounding of partial coins.
		Assert.InRange(Core.playerData.coins, coins + 89, coins + 90);
		coins = Core.playerData.coins;
		Assert.Equal(PenMode.Sleeping, pen.penMode);

		// A sleeping pen earns nothing.
		Core.playerData.ticks = DateTime.UtcNow.Ticks - 4 * TimeSpan.TicksPerMinute;
		Host.Frame();
		Assert.Equal(coins, Core.playerData.coins);
	}

	[Fact]
	public void PenBuildsBeforeItEarns()
	{
		Host.Start(TestData.NewFolder());
		AnimalData animal = Core.animalPedia.regions[0].animalDatas[0];
		Core.zooData.AddAnimalToZoo(animal);
		PenData pen = Core.zooData.penDatas[0];
		int coins = Core.playerData.coins;

		// Half the build time passes, so the pen is still building.
		Core.playerData.ticks = DateTime.UtcNow.Ticks - animal.buildTicks / 2;
		Host.Frame();

		Assert.Equal(PenMode.Building, pen.penMode);
		Assert.Equal(coins, Core.playerData.coins);
	}
}
