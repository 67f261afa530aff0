/*
 * Starts the game on a fresh, empty folder and checks what a first run sets up. This covers the
 * screen layout constants in Config and the default section, player, settings and AnimalPedia
 * data.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void ConfigSetupLaysOutTheHostScreen()
	{
		Host.Start(TestData.NewFolder());

		Assert.Equal(180, Config.WIDTH);
		Assert.Equal(320, Config.HEIGHT);
		Assert.Equal(-115, Config.FOOTER_Y);
		Assert.Equal(9, Config.LOT_COLS);
		Assert.Equal(-72, Config.LOT_X);
		Assert.Equal(21, Config.LOT_ROWS);
		Assert.Equal(-92, Config.LOT_Y);
		Assert.Equal(150, Config.POPUP_WIDTH);
	}

	[Fact]
	public void FirstRunStartsWithDefaultsInTheZoo()
	{
		Host.Start(TestData.NewFolder());

		Assert.NotNull(Core.instance);
		Assert.IsType<ZooSection>(Core.sectionManager.currentSection);
		Assert.Empty(Core.zooData.penDatas);
		Assert.Null(Core.playerData.currentRegion);
		// The timer may already have counted down by up to one second of ticks since the start, so
		// the check is a range that ends at the initial delay.
		Assert.InRange(Core.playerData.incidentTimer.ticksLeft, Config.INITIAL_INCIDENT_DELAY - System.TimeSpan.TicksPerSecond, Config.INITIAL_INCIDENT_DELAY);
		Assert.True(Core.settingsData.sfxOn && Core.settingsData.musicOn);
		Assert.True(Core.settingsData.shouldShowFirstAnimalSleepNotification && Core.settingsData.shouldShowAllAnimalsSleepNotification);
		Assert.False(Core.settingsData.toddlerModeOn);
		Assert.Equal(8, Core.animalPedia.regions.Count);
		Assert.Equal("Farm", Core.animalPedia.regions[0].slug);
	}
}
