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
		Core.playerData.coins = 1234;
		Core.playerData.tutorialAccounts.Set("FiveAnimal", 1);
		Core.settingsData.musicOn = false;
		Core.instance.SaveAllData();

		Host.Start(folder);

		Assert.Equal(1234, Core.playerData.coins);
		Assert.Equal(1, Core.playerData.tutorialAccounts.Get("FiveAnimal"));
		Assert.False(Core.settingsData.musicOn);
		Assert.False(Core.globalDataManager.wasDataCorrupt);
	}

	[Fact]
	public void CorruptSaveFileGivesDefaults()
	{
		string folder = TestData.NewFolder();
		File.WriteAllText(Path.Combine(folder, "global.data"), "{not json");

		Host.Start(folder);

		Assert.True(Core.globalDataManager.wasDataCorrupt);
		Assert.Equal(200, Core.playerData.coins);
		Assert.Equal(0, Core.playerData.tutorialAccounts.Get("FiveAnimal"));
	}
}
