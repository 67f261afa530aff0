/*
 * Drives the store, purchases, cloud saves and leaderboards by tapping visible labels. It checks
 * bux, saved flags, and the entries in PlayGamesPlatform.shownScreens and Social.reports. Each
 * test starts on its own folder. Some tests start twice on one folder to check what survives a
 * restart. Others copy a cloud file into a second folder so it looks like another device's save.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static TestData;

public class StoreTests
{
	/// <summary>
	/// Opens the sign-in prompt for cloud services and accepts it, so later leaderboard and cloud
	/// calls run as signed in.
	/// </summary>
	static void SignIn()
	{
		LeaderboardManager.ShowGPGSSignIn("cloud services");
		Host.Wait(1);
		Tap("Sign in");
	}

	/// <summary>
	/// Opens the options panel and taps Cloud; callers then tap the cloud action they need.
	/// </summary>
	static void OpenCloud()
	{
		Core.panelManager.ShowPanel(PanelType.Options);
		Host.Wait(1);
		Tap("Cloud");
	}

	[Fact]
	public void PackBoughtInStoreComesBackCancelled()
	{
		Host.Start(TestData.NewFolder());
		int bux = Core.playerData.bux;
		DZUtils.ShowStore();
		Host.Wait(1);
		Tap("100 $");
		// With Unibiller.testCompletesPurchases unset, a purchase ends cancelled and the bux count
		// is left unchanged.
		Assert.True(Shows("Your purchase was cancelled."));
		Assert.Equal(bux, Core.playerData.bux);
		Tap("Ok!");
		Assert.True(Shows("100 $"));
	}

	[Fact]
	public void CompletedPurchasesGrantBuxAndThePatternBookStaysBought()
	{
		string folder = TestData.NewFolder();
		Host.Start(folder);
		int bux = Core.playerData.bux;
		// The flag is static, so it is reset in the finally; otherwise completed purchases would
		// leak into later tests.
		Unibiller.testCompletesPurchases = true;
		try
		{
			DZUtils.ShowStore();
			Host.Wait(1);
			Tap("100 $");
			Assert.True(Shows("Here are your 100 DiscoBux!"));
			Assert.Equal(bux + 100, Core.playerData.bux);
			Tap("Ok!");
			Tap("Close");
			Core.storePopupManager.ShowPopup(new BuyZoopediaPopup());
			Host.Wait(1);
			Tap("Buy ZooPedia!");
			Assert.True(Shows("You've unlocked all the animal patterns!"));
			// Quitting and starting again on the same folder checks that the ZooPedia purchase was
			// written to the save, not only held in memory.
			Host.Quit();
			Host.Start(folder);
			Assert.Equal(1, Core.playerData.zoopediaPurchased);
		}
		finally
		{
			Unibiller.testCompletesPurchases = false;
		}
	}

	[Fact]
	public void TheFreeVideoGivesOneBux()
	{
		Host.Start(TestData.NewFolder());
		Tap("MENU");
		Tap("STORE");
		Tap("Close");
		Tap("GET FREE DISCOBUX");
		Tap("Ok!");
		// Expecting exactly 1 holds only if a fresh start begins with no bux.
		Assert.Equal(1, Core.playerData.bux);
	}

	[Fact]
	public void TheMenuStoreOffersThePacksWithTheStoreMusic()
	{
		Host.Start(TestData.NewFolder());
		Tap("MENU");
		Tap("STORE");
		Assert.True(Shows("GET FREE DISCOBUX") && Shows("100,000 ^"));
		// Assert.Same compares object identity, so the store must switch the music to the
		// MusicSong.Store instance itself.
		Assert.Same(MusicSong.Store, Core.audioManager.musicManager.currentSong);
	}

	[Fact]
	public void ToddlerModeShutsTheStoreFromTheMenuAndTheNotEnoughAlerts()
	{
		Host.Start(TestData.NewFolder());
		// Toddler mode is set after the start, so the store must read it when it opens rather than
		// at load.
		Core.settingsData.toddlerModeOn = true;
		Tap("MENU");
		Tap("STORE");
		Assert.True(Shows("Toddler Mode"));
		Assert.False(Shows("GET FREE DISCOBUX"));
		Tap("Ok!");
		Tap("Close");
		DZUtils.ShowNeedsCoins();
		Host.Wait(1);
		Tap("Store");
		Assert.True(Shows("Toddler Mode"));
		Assert.False(Shows("100 $"));
	}

	[Fact]
	public void ToddlerNoticeOnThePatternBookShowsAtOnce()
	{
		Host.Start(TestData.NewFolder());
		Core.settingsData.toddlerModeOn = true;
		Core.storePopupManager.ShowPopup(new BuyZoopediaPopup());
		Host.Wait(1);
		Tap("Buy ZooPedia!");
		Assert.True(Shows("Toddler Mode"));
	}

	[Fact]
	public void RestoreAnswersComplete()
	{
		Host.Start(TestData.NewFolder());
		Core.panelManager.ShowPanel(PanelType.Options);
		Host.Wait(1);
		Tap("Advanced Options");
		Tap("Restore Purchases");
		Assert.True(Shows("Restore Complete"));
	}

	[Fact]
	public void CloudLoadsTheSaveOfAnotherDeviceWithMoreXp()
	{
		string first = TestData.NewFolder();
		Host.Start(first);
		OpenCloud();
		Tap("Sign in");
		Core.playerData.xp += 500;
		Core.playerData.bux = 321;
		OpenCloud();
		Tap("Save Now");
		Assert.True(Shows("Saved!"));
		Tap("Ok!");
		OpenCloud();
		Tap("Load Best Save");
		// On the device that wrote the save, Load Best Save reports No save found; only a save
		// from another device counts.
		Assert.True(Shows("No save found"));

		string second = TestData.NewFolder();
		// The cloud save is from a version without the stats block.
		var values = (Dictionary<string, object>)Json.Deserialize(File.ReadAllText(Path.Combine(first, "cloud.json")));
		// Single fails the test unless exactly one key has this prefix.
		string global = values.Keys.Single(k => k.StartsWith("device_global_"));
		var blocks = (Dictionary<string, object>)Json.Deserialize((string)values[global]);
		blocks.Remove("stats");
		// Each block is stored in the cloud file as a nested JSON string, so the edited map is
		// serialised back into a string.
		values[global] = Json.Serialize(blocks);
		File.WriteAllText(Path.Combine(second, "cloud.json"), Json.Serialize(values));
		Host.Start(second);
		// A local stat is set first, so the load can be seen to reset it to 0 rather than keep it
		// when the loaded save has no stats block.
		Core.statsData.ModifyStat("freeAni_Duck", 1);
		SignIn();
		OpenCloud();
		Tap("Load Best Save");
		Assert.True(Shows("Loaded!"));
		Assert.Equal(321, Core.playerData.bux);
		Assert.Equal(0, Core.statsData.GetStat("freeAni_Duck"));
	}

	[Fact]
	public void HighScoresAskToSignInFirstThenOpen()
	{
		Host.Start(TestData.NewFolder());
		// The count of screens already shown lets the test check that the tap made before sign-in
		// opens nothing.
		int shown = PlayGamesPlatform.shownScreens.Count;
		LeaderboardManager.HandleLeaderboardButton(LeaderboardManager.totalAnimalsLB);
		Host.Wait(1);
		Tap("High Scores");
		Assert.Equal(shown, PlayGamesPlatform.shownScreens.Count);
		Tap("Sign in");
		LeaderboardManager.HandleLeaderboardButton(LeaderboardManager.totalAnimalsLB);
		Host.Wait(1);
		Tap("High Scores");
		// Once signed in, the same button records a leaderboard screen whose entry names the board
		// id.
		Assert.Equal("leaderboard " + LeaderboardManager.totalAnimalsLB, PlayGamesPlatform.shownScreens.Last());
	}

	[Fact]
	public void AnAnimalJoiningTheZooSubmitsTheTotalOnceSignedIn()
	{
		Host.Start(TestData.NewFolder());
		AnimalData animal = Core.animalPedia.allAnimals[0];
		int reports = Social.reports.Count;
		Core.zooData.AddAnimalToZoo(animal);
		// Before sign-in, adding an animal submits no score.
		Assert.Equal(reports, Social.reports.Count);
		SignIn();
		Core.zooData.AddAnimalToZoo(animal);
		// The same animal added a second time makes the submitted total 2.
		Assert.Equal("score " + LeaderboardManager.totalAnimalsLB + " 2", Social.reports.Last());
	}
}
