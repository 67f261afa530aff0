using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestData;

public class BusTests
{
	static BusGame Game { get { return BusGame.instance; } }

	// Opens the office from the map and taps its parked bus the given number of times, 2 frames apart.
	static void TapParkedBus(int taps)
	{
		Host.TapLabel("MAP");
		Host.Wait(1);
		Host.TapLabel("OFFICE");
		Host.Wait(1);
		ZooSection zoo = ZooSection.instance;
		Vector2 bus = ((AdminLot)zoo.GetLotDatas()[zoo.adminIndex].lot).adminBus.LocalToGlobal(Vector2.zero);
		for (int i = 0; i < taps; i++) {
			Host.Tap(bus.x, bus.y);
		}
		// Waiting over a second ends the tap run, so TapsMoreThanASecondApartStartOver's 8 then 1
		// taps never add up to nine.
		Host.Wait(1.3f);
	}

	static void StartBusGame(bool funky = false)
	{
		Host.Start(TestData.NewFolder());
		// Signs in so the crash score reaches Social.reports;
		// AnAnimalJoiningTheZooSubmitsTheTotalOnceSignedIn shows nothing is reported before
		// sign-in.
		Social.localUser.Authenticate(signedIn => { });
		if (funky) {
			Core.animalPedia.regions.ForEach(r => r.SetHasGarden(true));
		}
		TapParkedBus(9);
	}

	// Waits for a car ahead of the bus in the lane above it, then steers into that lane.
	static void SteerIntoACar()
	{
		// A car is needed in lane 3 clear of the bus's right edge by 20 units. Capped at 600
		// frames so a run with no such car fails instead of hanging.
		for (int i = 0; i < 600 && !Game.liveCars.Any(c => c.lane.index == 3 && c.x > BusConfig.BUS_LEFT_X + BusConfig.BUS_WIDTH + 20); i++) {
			Host.Frame();
		}
		Host.Tap(0, 100);
		for (int i = 0; i < 300 && !Game.isGameOver; i++) {
			Host.Frame();
		}
	}

	[Fact]
	public void NineQuickTapsOnTheParkedBusStartTheBusGame()
	{
		StartBusGame();
		Assert.IsType<BusGame>(Core.sectionManager.currentSection);
		Assert.True(Shows("CARS PASSED: 0"));
	}

	[Fact]
	public void TapsMoreThanASecondApartStartOver()
	{
		Host.Start(TestData.NewFolder());
		TapParkedBus(8);
		TapParkedBus(1);
		Assert.IsType<ZooSection>(Core.sectionManager.currentSection);
	}

	[Fact]
	public void TapsAboveAndBelowTheBusMoveItBetweenTheLiveLanes()
	{
		StartBusGame();
		// Lanes run 0 to 3 and clamp at both ends. From lane 2, taps above give 3, 3, and taps
		// below give 2, 1, 0, 0.
		int[] lanes = new[] { 100, 100, -100, -100, -100, -100 }.Select(y => { Host.Tap(0, y); return Game.busLane; }).ToArray();
		Assert.Equal(new[] { 3, 3, 2, 1, 0, 0 }, lanes);
	}

	[Fact]
	public void CarsThatFallBehindTheBusAreCountedOnce()
	{
		StartBusGame();
		var passed = new HashSet<LiveCar>();
		for (int i = 0; i < 230; i++) {
			Host.Frame();
			passed.UnionWith(Game.liveCars.Where(c => c.hasPassed));
		}
		Assert.False(Game.isGameOver);
		Assert.NotEmpty(passed);
		Assert.Equal(passed.Count, Game.carsPassed);
		Assert.True(Shows("CARS PASSED: " + passed.Count));
	}

	[Fact]
	public void RunningIntoACarEndsTheRunAndSubmitsTheCount()
	{
		StartBusGame();
		SteerIntoACar();
		int count = Game.carsPassed;
		Assert.True(Game.isGameOver);
		Assert.Contains(Game.liveCars, c => c.hasExploded && c.lane.index == 3);
		Assert.True(Shows("CRASH! " + count + " CAR" + count.PluralS().ToUpper() + " PASSED"));
		// Reports read "score <board> <count>".
		Assert.Equal("score " + LeaderboardManager.carsPassedLB + " " + count, Social.reports.Last());
		// The bus no longer steers; cars coming from behind are not counted, and in its lane they
		// run into it.
		Host.Tap(0, -100);
		// 3.5 seconds is short of the 3.9 to 4.1 second return to the zoo, so the bus game is
		// still current.
		Host.Wait(3.5f);
		Assert.Equal(3, Game.busLane);
		Assert.Equal(count, Game.carsPassed);
		Assert.DoesNotContain(Game.liveCars, c => c.lane.index == 3 && !c.hasExploded && c.x > BusConfig.BUS_LEFT_X && c.x < BusConfig.WIDTH / 2);
	}

	[Fact]
	public void TheFunkyBusSubmitsToTheFunkyBoard()
	{
		StartBusGame(true);
		Assert.True(Game.isFunky);
		SteerIntoACar();
		Assert.Equal("score " + LeaderboardManager.funkyCarsPassedLB + " " + Game.carsPassed, Social.reports.Last());
	}

	[Fact]
	public void TheRunReturnsToTheZooAfterTheCrash()
	{
		StartBusGame();
		SteerIntoACar();
		// The section changes between 3.9 and 4.1 seconds after the crash.
		Host.Wait(3.9f);
		Assert.IsType<BusGame>(Core.sectionManager.currentSection);
		Host.Wait(0.2f);
		Assert.IsType<ZooSection>(Core.sectionManager.currentSection);
		Assert.True(Shows("WELCOME TO"));
	}
}
