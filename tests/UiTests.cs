/*
 * Taps through popups, the bar and menu entries, and the disco rush button. It checks which labels
 * show and what the popup and panel managers hold afterwards. The rush tests share
 * StartDiscoWithAPen, which finishes one pen and starts a ten-minute disco so that a DISCO button
 * appears.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestData;

public class UiTests
{
	[Fact]
	public void PopupsShownWhileOneIsOpenWaitAndFollowInTurn()
	{
		Host.Start(TestData.NewFolder());
		AlertPopup first = new AlertPopup("FIRST", "one", 90, false);
		Core.popupManager.ShowPopup(first);
		Core.popupManager.ShowPopup(new AlertPopup("SECOND", "two", 90, false));
		// The second popup is queued while the first is open, so only FIRST is on screen.
		Host.Wait(0.5f);
		Assert.True(Shows("FIRST"));
		Assert.False(Shows("SECOND"));

		Tap("Ok!", 0.5f);
		// A closed popup's container is null by the time the next queued popup shows.
		Assert.Null(first.container);
		Assert.True(Shows("SECOND"));
		Tap("Ok!", 0.5f);
		Assert.False(Core.popupManager.IsShowing());
	}

	[Fact]
	public void EachBarAndMenuEntryOpensItsPanelOrPopup()
	{
		Host.Start(TestData.NewFolder());
		Assert.False(Shows("DISCO"));
		Tap("MENU", 0.5f);
		Assert.False(Shows("MENU"));
		Tap("OPTIONS", 0.5f);
		Assert.True(Shows("Advanced Options"));
		Tap("Close", 0.5f);
		Assert.False(Shows("Advanced Options"));

		Tap("MENU", 0.5f);
		Tap("STORE", 0.5f);
		Assert.True(Shows("GET FREE DISCOBUX") && Shows("100 $"));
		Tap("Close", 0.5f);
		Assert.False(Shows("100 $"));
		Tap("Close", 0.5f);

		Tap("MENU", 0.5f);
		Tap("TIPS", 0.5f);
		Assert.IsType<TipsPopup>(Core.popupManager.currentPopup);
		Tap("Close", 0.5f);
		Assert.False(Core.popupManager.IsShowing());
		Tap("MENU", 0.5f);
		Tap("HIGH SCORES", 0.5f);
		Assert.True(Shows("Achievements"));
		Tap("Cancel", 0.5f);

		Tap("MAP", 0.5f);
		Assert.True(Shows("HELIPAD"));
		Tap("Close", 0.5f);
		Assert.True(Shows("MENU") && Shows("MAP"));
	}

	static void StartDiscoWithAPen()
	{
		Core.zooData.AddAnimalToZoo(Core.animalPedia.regions[0].animalDatas[0]);
		// Zeroing the build timer finishes the pen at once, so the disco has a built pen and coins
		// are due.
		Core.zooData.penDatas[0].buildTimer.ticksLeft = 0;
		Core.accountant.StartDisco(TimeSpan.TicksPerMinute * 10);
		Host.Wait(1);
	}

	[Fact]
	public void RushingADiscoWithEnoughBuxEndsItAndPaysTheCoinsDue()
	{
		Host.Start(TestData.NewFolder());
		Core.playerData.bux = 10;
		StartDiscoWithAPen();
		Tap("DISCO", 0.5f);
		int due = Core.accountant.GetCoinsRemainingInDisco();
		int coins = Core.playerData.coins;
		Assert.True(due > 0);
		Tap("Rush Now", 0.5f);

		Assert.False(Core.accountant.IsDisco());
		Assert.False(Shows("DISCO"));
		// The rush costs one bux: 10 before, 9 after.
		Assert.Equal(9, Core.playerData.bux);
		// The range allows one coin more than the amount due that was read before the tap.
		Assert.InRange(Core.playerData.coins - coins, due, due + 1);
	}

	[Fact]
	public void RushingWithoutBuxOffersTheStore()
	{
		Host.Start(TestData.NewFolder());
		StartDiscoWithAPen();

		Tap("DISCO", 0.5f);
		Tap("Rush Now", 0.5f);
		Assert.True(Shows("Not Enough Bux"));
		Tap("Store", 0.5f);

		Assert.IsType<StorePopup>(Core.storePopupManager.currentPopup);
		// Going to the store from the alert leaves the disco running.
		Assert.True(Core.accountant.IsDisco());
	}
}
