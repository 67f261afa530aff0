using System.Linq;
using UnityEngine;
using Xunit;
using static TestData;

public class OptionsTests
{
	static void OpenOptions()
	{
		Tap("MENU");
		Tap("OPTIONS");
	}

	[Fact]
	public void SoundMusicAndNotificationTogglesAreSavedAndReadBackAfterARestart()
	{
		string folder = NewFolder();
		Host.Start(folder);
		OpenOptions();
		// Sounds, music, then the two notifications: each "On" in turn.
		for (int i = 0; i < 4; i++) Tap("On");
		// Quitting saves the toggles, and the restart reads them back.
		Host.Quit();

		Host.Start(folder);
		Assert.False(Core.settingsData.sfxOn || Core.settingsData.musicOn);
		Assert.False(Core.settingsData.shouldShowFirstAnimalSleepNotification || Core.settingsData.shouldShowAllAnimalsSleepNotification);
		Assert.True(Core.audioManager.fxManager.isMuted && Core.audioManager.musicManager.isMuted);
		OpenOptions();
		// All four toggles are off, so no "On" label remains.
		Assert.False(Shows("On"));
	}

	[Fact]
	public void ResetGameThroughAdvancedOptionsStartsOverAndDropsTheOldGardenCard()
	{
		Host.Start(NewSave(() => {
			Core.zooData.AddAnimalToZoo(Core.animalPedia.GetAnimalWithSlug("Duck"));
			// A full duck pen brings the Farm garden card.
			Core.zooData.penDatas[0].count = Config.MAX_ANIMALS_PER_PEN;
			Core.playerData.coins = 5;
		}));
		Host.Wait(0.5f);
		Assert.True(Shows("NEW FARM GARDEN!"));

		OpenOptions();
		Tap("Advanced Options");
		Tap("Reset Game");
		Tap("Ok!");
		Tap("DELETE ALL DATA");

		// The reset restores the default 200 coins and empties the zoo and cards.
		Assert.Equal(200, Core.playerData.coins);
		Assert.Empty(Core.zooData.penDatas);
		Assert.IsType<ZooSection>(Core.sectionManager.currentSection);
		Assert.False(Shows("NEW FARM GARDEN!"));
		Assert.Empty(Core.cardManager.cards);
	}
}
