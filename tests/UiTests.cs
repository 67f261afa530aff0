using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestData;

public class UiTests
{
	static void TapAndWait(string text)
	{
		Assert.True(Host.TapLabel(text), text);
		Host.Wait(0.5f);
	}

	[Fact]
	public void PopupsShownWhileOneIsOpenWaitAndFollowInTurn()
	{
		Host.Start(TestData.NewFolder());
		AlertPopup first = new AlertPopup("FIRST", "one", 90, false);
		Core.popupManager.ShowPopup(first);
		Core.popupManager.ShowPopup(new AlertPopup("SECOND", "two", 90, false));
		Host.Wait(0.5f);
		Assert.True(Shows("FIRST"));
		Assert.False(Shows("SECOND"));

		TapAndWait("Ok!");
		Assert.Null(first.container);
		Assert.True(Shows("SECOND"));
		TapAndWait("Ok!");
		Assert.False(Core.popupManager.IsShowing());
	}

	[Fact]
	public void EachBarAndMenuEntryOpensItsPanelOrPopup()
	{
		Host.Start(TestData.NewFolder());
		Assert.False(Shows("DISCO"));
		TapAndWait("MENU");
		Assert.False(Shows("MENU"));
		TapAndWait("OPTIONS");
		Assert.True(Shows("Advanced Options"));
		TapAndWait("Close");
		Assert.False(Shows("Advanced Options"));

		TapAndWait("MENU");
		TapAndWait("STORE");
		Assert.True(Shows("GET FREE DISCOBUX") && Shows("100 $"));
		TapAndWait("Close");
		Assert.False(Shows("100 $"));
		TapAndWait("Close");

		TapAndWait("MENU");
		TapAndWait("TIPS");
		Assert.IsType<TipsPopup>(Core.popupManager.currentPopup);
		TapAndWait("Close");
		Assert.False(Core.popupManager.IsShowing());
		TapAndWait("MENU");
		TapAndWait("HIGH SCORES");
		Assert.True(Shows("Achievements"));
		TapAndWait("Cancel");

		TapAndWait("MAP");
		Assert.True(Shows("HELIPAD"));
		TapAndWait("Close");
		Assert.True(Shows("MENU") && Shows("MAP"));
	}

	static void StartDiscoWithAPen()
	{
		Core.zooData.AddAnimalToZoo(Core.animalPedia.regions[0].animalDatas[0]);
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
		TapAndWait("DISCO");
		int due = Core.accountant.GetCoinsRemainingInDisco();
		int coins = Core.playerData.coins;
		Assert.True(due > 0);
		TapAndWait("Rush Now");

		Assert.False(Core.accountant.IsDisco());
		Assert.False(Shows("DISCO"));
		Assert.Equal(9, Core.playerData.bux);
		Assert.InRange(Core.playerData.coins - coins, due, due + 1);
	}

	[Fact]
	public void RushingWithoutBuxOffersTheStore()
	{
		Host.Start(TestData.NewFolder());
		StartDiscoWithAPen();

		TapAndWait("DISCO");
		TapAndWait("Rush Now");
		Assert.True(Shows("Not Enough Bux"));
		TapAndWait("Store");

		Assert.IsType<StorePopup>(Core.storePopupManager.currentPopup);
		Assert.True(Core.accountant.IsDisco());
	}
}
