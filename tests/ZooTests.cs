/*
 * Checks the zoo section's lots on screen. This covers their order, the office popups, moving
 * between lots by map and by drag, waking sleeping pens, the income shown at the entrance, discos,
 * tip coins, rebuilding after animals are removed, and garden statues. Most tests begin with
 * StartWithPens, which adds Duck and Goat pens with the given counts, finishes building them and
 * refreshes. As a result, the office, helipad and entrance come first and the pens start at lot 3.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestData;

public class ZooTests
{
	static ZooSection Zoo { get { return ZooSection.instance; } }

	// A zoo whose pens are built, with the counts given, opened from the loaded data.
	static PenData[] StartWithPens(params int[] duckAndGoatCounts)
	{
		// Slugs has two entries, so at most two counts may be given; the first is the duck pen and
		// the second the goat pen.
		Host.Start(TestData.NewFolder());
		string[] slugs = { "Duck", "Goat" };
		for (int i = 0; i < duckAndGoatCounts.Length; i++) {
			Core.zooData.AddAnimalToZoo(Core.animalPedia.GetAnimalWithSlug(slugs[i]));
			// Counts are written directly onto the pen data after each add, so one call to
			// AddAnimalToZoo per slug is enough.
			Core.zooData.penDatas[i].count = duckAndGoatCounts[i];
			Core.zooData.penDatas[i].buildTimer.ticksLeft = 0;
		}
		// Refresh runs after all the data changes, so the lots are built from them.
		Core.Refresh();
		Host.Wait(0.1f);
		return Core.zooData.penDatas.ToArray();
	}

	[Fact]
	public void TheZooLaysOutOfficeHelipadEntranceThenAPenPerPenAndAGardenPerRegionWithOne()
	{
		// Two pens give only one garden, so gardens are not laid out one per pen.
		StartWithPens(3, Config.MAX_ANIMALS_PER_PEN);

		var lotDatas = Zoo.GetLotDatas();
		Assert.Equal(new[] { typeof(AdminLotData), typeof(HelipadLotData), typeof(EntranceLotData), typeof(PenLotData), typeof(PenLotData), typeof(GardenLotData) }, lotDatas.Select(d => d.GetType()));
		Assert.IsType<AdminLotData>(lotDatas[Zoo.adminIndex]);
		Assert.IsType<HelipadLotData>(lotDatas[Zoo.helipadIndex]);
		Assert.IsType<EntranceLotData>(lotDatas[Zoo.entranceIndex]);
		// A start opens on the entrance lot.
		Assert.Equal(Zoo.entranceIndex, Zoo.GetActiveLotIndex());
		Assert.True(Shows("WELCOME TO"));
	}

	[Fact]
	public void TheOfficeShowsTheStatsWithTierProgressAndAfterItsTutorialTheReviews()
	{
		StartWithPens(Config.MAX_ANIMALS_PER_PEN, 10);
		Zoo.GoToLot(Zoo.adminIndex, true);
		Host.Wait(0.5f);
		Assert.True(Host.TapLabel("ZOO STATS"));
		Host.Wait(0.5f);
		// Config.MAX_ANIMALS_PER_PEN plus 10 animals must make the 35 shown against the 50 needed
		// for the next tier.
		Assert.True(Shows("BIG ZOO") && Shows("35 / 50 ANIMALS TO HUGE ZOO"));
		Host.TapLabel("Close");
		Host.Wait(0.5f);

		Assert.True(Host.TapLabel("ZOO REVIEWS"));
		Host.Wait(0.5f);
		// Pages through the tutorial until Next is gone; the review entries are tapped only after
		// it.
		while (Host.TapLabel("Next")) { }
		Host.TapLabel("Ok!");
		Host.Wait(0.5f);
		Assert.True(Host.TapLabel("Farm Gazette"));
		Host.Wait(0.5f);
		Assert.Contains(Host.Labels(), l => l.text.StartsWith("Grade: D\n"));
	}

	[Fact]
	public void AMapEntryAndADragChangeTheActiveLotAndItsFooter()
	{
		StartWithPens(3, 2);

		// The map's strip has an entry a lot.
		Assert.True(Host.TapLabel("MAP"));
		Host.Wait(1);
		Minimap map = (Minimap)Core.panelManager.GetChildAt(0);
		// The map panel is the panel manager's first child; the scroller's first child holds the
		// strip of entries.
		FContainer strip = (FContainer)((FContainer)map.scroller.GetChildAt(0)).GetChildAt(0);
		// Entry 3 of the strip corresponds to lot 3, the duck pen.
		Vector2 entry = strip.GetChildAt(3).LocalToGlobal(Vector2.zero);
		Host.Tap(entry.x, entry.y);
		Host.Wait(1);
		Assert.Equal(3, Zoo.GetActiveLotIndex());
		Assert.True(Shows("3 DUCKS"));
		Assert.False(Shows("WELCOME TO"));

		// A 120-unit drag to the left moves to the next lot, from 3 to 4.
		Host.Drag(60, 0, -60, 0);
		Host.Wait(0.5f);
		Assert.Equal(4, Zoo.GetActiveLotIndex());
		Assert.True(Shows("2 GOATS"));
		Assert.False(Shows("3 DUCKS"));
		// After the move, both pen lots are listed as visible.
		Assert.Equal(new[] { 3, 4 }, Zoo.GetVisiblePenLots().Select(l => l.index));

		// The strip ends at the last lot.
		Host.Drag(60, 0, -60, 0);
		Host.Wait(0.5f);
		// Lot 4 is the last, so a further leftward drag keeps it active.
		Assert.Equal(4, Zoo.GetActiveLotIndex());

		Host.Drag(-60, 0, 60, 0);
		Host.Wait(0.5f);
		Assert.Equal(3, Zoo.GetActiveLotIndex());
	}

	[Fact]
	public void ATapOnASleepingPenWakesItButADragOverItDoesNot()
	{
		PenData duck = StartWithPens(3)[0];
		duck.awakeTimer.ticksLeft = 0;
		// The expired awake timer takes effect only once the accountant advances, which puts the
		// pen to sleep.
		Core.accountant.ForceAdvance(0);
		Zoo.GoToLot(3, true);
		Host.Wait(0.5f);
		Assert.Equal(PenMode.Sleeping, duck.penMode);
		Assert.True(Shows("ASLEEP! TAP TO WAKE"));

		// A 20-unit drag across the pen must not count as a tap.
		Host.Drag(-10, 40, 10, 40);
		Host.Wait(0.5f);
		Assert.Equal(PenMode.Sleeping, duck.penMode);

		Host.Tap(0, 40);
		Host.Wait(0.1f);
		Assert.Equal(PenMode.Normal, duck.penMode);
		// Waking resets the awake timer to the level maximum; the range allows up to a second to
		// have passed.
		Assert.InRange(duck.awakeTimer.ticksLeft, duck.levelMaxAwakeTicks - System.TimeSpan.TicksPerSecond, duck.levelMaxAwakeTicks);
		Assert.False(Shows("ASLEEP! TAP TO WAKE"));
	}

	[Fact]
	public void TheEntranceIncomeFollowsAPenThatFallsAsleep()
	{
		PenData duck = StartWithPens(3)[0];
		// Three ducks earn 1 coin a minute at the entrance.
		Assert.True(Shows("3 ANIMALS   1" + DZFonts.SPACE_COIN + " / MIN"));

		// A saved wake-up bonus raises the rate as it raises the coins credited.
		duck.wakeUpBonus = 100;
		Host.Frame();
		// A wake-up bonus of 100 raises the shown rate from 1 to 2 after a single frame.
		Assert.True(Shows("3 ANIMALS   2" + DZFonts.SPACE_COIN + " / MIN"));
		Zoo.GoToLot(3, true);
		Host.Wait(0.1f);
		// The pen's own footer shows the same raised rate of 2.
		Assert.Contains(Host.Labels(), l => l.text.StartsWith("AWAKE: ") && l.text.EndsWith("   2" + DZFonts.SPACE_COIN + " / MIN"));
		Zoo.GoToLot(Zoo.entranceIndex, true);
		Host.Wait(0.1f);

		duck.awakeTimer.ticksLeft = 0;
		Core.accountant.ForceAdvance(0);
		Host.Frame();

		// Once the duck pen sleeps it earns nothing, so the entrance rate falls to 0.
		Assert.True(Shows("3 ANIMALS   0" + DZFonts.SPACE_COIN + " / MIN"));
	}

	[Fact]
	public void ADiscoReachesEveryLotOnScreenAndThePensInIt()
	{
		PenData duck = StartWithPens(3)[0];
		Zoo.GoToLot(3, true);

		Core.accountant.StartDisco(System.TimeSpan.TicksPerMinute);
		Host.Wait(0.1f);

		// Lot data whose lot is null is not on screen and is skipped; every built lot must be in
		// disco mode.
		Assert.All(Zoo.GetLotDatas().Where(d => d.lot != null), d => Assert.Equal(ZooMode.Disco, d.lot.zooMode));
		Assert.Equal(PenMode.Discoing, duck.penMode);
	}

	[Fact]
	public void ATapOnATipCoinAddsItsCoins()
	{
		StartWithPens(3);
		float chance = Config.CHANCE_OF_VISITOR_TIP;
		// A tip chance of 1, plus a wait longer than the longest gap between tips, makes at least
		// one tip coin certain; the static chance is restored in the finally.
		Config.CHANCE_OF_VISITOR_TIP = 1;
		try {
			Host.Wait(Config.TIME_BETWEEN_VISITOR_TIPS_MAX + 1);
		} finally {
			Config.CHANCE_OF_VISITOR_TIP = chance;
		}
		TipCoinEntity coin = Zoo.visitorArea.entitiesToUpdate.OfType<TipCoinEntity>().First();
		int coins = Core.playerData.coins;

		// The tap lands 3 units up from the coin sprite's origin.
		Vector2 at = coin.coinSprite.LocalToGlobal(new Vector2(0, 3));
		Host.Tap(at.x, at.y);

		Assert.Equal(coins + coin.coinType.coins, Core.playerData.coins);
		// A tapped coin is removed from the visitor area's update list.
		Assert.DoesNotContain(coin, Zoo.visitorArea.entitiesToUpdate);
	}

	[Fact]
	public void RemovingAnimalsAndRefreshRebuildTheLotsWithoutLeavingOldOnes()
	{
		PenData[] pens = StartWithPens(3, 2);
		Zoo.GoToLot(3, true);
		Host.Wait(0.1f);

		Core.zooData.RemoveAnimalFromPen(pens[1], 2);
		Zoo.Refresh();
		Host.Wait(0.1f);

		// Emptying the goat pen cuts the six lots of the two-pen layout down to 4.
		Assert.Equal(4, Zoo.GetLotDatas().Count);
		Assert.Equal(3, Zoo.GetActiveLotIndex());
		Assert.True(Shows("3 DUCKS"));
		// Only the entrance and the duck pen are on screen, so only their backgrounds are left.
		Assert.Equal(2, Core.backgroundStage.GetChildCount());
	}

	[Fact]
	public void FreedAnimalsGetGardenStatuesAndFreedomProgressKeepsUnrescuedOnesHidden()
	{
		Host.Start(TestData.NewFolder());
		Core.playerData.tutorialAccounts.Set("FiveAnimal", 1);
		RegionData farm = Core.animalPedia.regions[0];
		// Skipping the first Farm animal leaves one animal unfreed, which the progress list must
		// show as ????.
		foreach (AnimalData animal in farm.animalDatas.Skip(1)) {
			Core.zooData.AddAnimalToZoo(animal);
			Core.statsData.ModifyStat("freeAni_" + animal.slug, 1);
		}
		Core.Refresh();
		// The garden is the last lot in the layout.
		Zoo.GoToLot(Zoo.GetLotDatas().Count - 1, false);
		Host.Wait(0.5f);
		Assert.All(farm.animalDatas.Skip(1), a => Assert.True(Shows(a.titleShort.ToUpper())));

		Assert.True(Host.TapLabel("FREEDOM\nPROGRESS"));
		Host.Wait(0.5f);
		Assert.Contains(Host.Labels(), l => l.text.StartsWith("????: 0 freed\n"));
	}
}
