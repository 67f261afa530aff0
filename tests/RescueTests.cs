using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestData;

public class RescueTests
{
	static int Cols { get { return Config.CHIP_GRID_COLS; } }

	// Starts a save past its first rescue (whose tutorial offers no extra attempts), with the
	// changes given, and opens a Farm trip on a grid fixed by the seed.
	static ScratchPage StartTrip(System.Action changes = null, int seed = 3)
	{
		Host.Start(NewSave(() => {
			// Marks the first rescue as done so its tutorial does not cap attempts.
			Core.playerData.tutorialAccounts.Set("FirstExplore", 1);
			changes?.Invoke();
		}));
		// The seed covers only the grid built by ShowSection. Popping it leaves other random draws
		// unseeded.
		RXRandom.PushSeed(seed);
		Core.sectionManager.ShowSection(SectionType.Explore, Core.animalPedia.regions[0]);
		RXRandom.PopSeed();
		Host.Wait(3);
		// The scratch page is the section's last child.
		return ExploreSection.instance.GetChildAt(ExploreSection.instance.GetChildCount() - 1) as ScratchPage;
	}

	static void TapCell(ScratchPage page, int col, int row)
	{
		// Chips are row-major: index = row × Cols + col.
		Vector2 p = page.grid.chips[row * Cols + col].LocalToGlobal(Vector2.zero);
		Host.Tap(p.x, p.y);
	}

	// Uses all but the kept attempts on cells that hide no animal.
	static void UseAllAttempts(ScratchPage page, int keep = 0)
	{
		var animalCells = page.scratchData.tokens.OfType<AnimalToken>().Select(t => t.row * Cols + t.col).ToList();
		// Cells are tapped in index order, skipping animal cells; coin cells may still be hit.
		foreach (int i in Enumerable.Range(0, page.grid.chips.Length).Except(animalCells).Take(page.scratchCount - keep)) TapCell(page, i % Cols, i / Cols);
		Host.Wait(1);
	}

	// Spends the attempts left, says done on the out-of-attempts popup and goes back to the zoo.
	static void EndTripAndGoBack(ScratchPage page)
	{
		UseAllAttempts(page);
		// With no attempts left, this tap opens the out-of-attempts popup.
		TapCell(page, Cols - 1, Config.CHIP_GRID_ROWS - 1);
		Host.Wait(1);
		Tap("I'm\ndone", 4);
		Tap("Back to\nthe zoo");
	}

	[Fact]
	public void StartRescueAtTheHelipadPaysTheTripAndOpensIt()
	{
		Host.Start(NewSave(() => {
			Core.playerData.unlockedRegionAccounts.Set("Farm", 1);
			Core.playerData.currentRegion = Core.animalPedia.regions[0];
		}));
		int coins = Core.playerData.coins, cost = Core.animalPedia.regions[0].GetExploreCost();
		Tap("MAP");
		Tap("HELIPAD");
		Tap("START RESCUE!", 3);

		Assert.IsType<ExploreSection>(Core.sectionManager.currentSection);
		Assert.Equal(coins - cost, Core.playerData.coins);
		Assert.True(Shows("ATTEMPTS LEFT"));
	}

	[Fact]
	public void TappingAnAnimalsWholePatternBringsItsRewardAndAddsItToItsPen()
	{
		ScratchPage page = StartTrip();
		AnimalToken first = page.scratchData.tokens.OfType<AnimalToken>().First();
		Assert.Null(Core.zooData.GetPenForAnimal(first.animal));

		first.connectedTokens.ForEach(t => TapCell(page, t.col, t.row));
		Host.Wait(2);
		Assert.True(Shows("YOU RESCUED " + first.animal.titleArticle.ToUpper()));

		Assert.True(Host.TapLabel("ADD TO ZOO"));
		Host.Wait(1);
		Assert.False(Shows("ADD TO ZOO"));
		Assert.Equal(1, Core.zooData.GetPenForAnimal(first.animal).count);
		Assert.Equal(new List<AnimalData> { first.animal }, page.animalsFound);
		// Each chip of the collected pattern keeps the animal's silhouette, under the rescue music.
		Assert.All(first.connectedTokens, t => Assert.Contains(Enumerable.Range(0, t.chip.GetChildCount()).Select(t.chip.GetChildAt).OfType<FSprite>(), n => n.color.Equals(Color.black)));
		Assert.Equal(DZSounds.MUSIC_RESCUE, Core.audioManager.musicManager.currentSong.path);
	}

	[Fact]
	public void FoundCoinsAndBuxGoToTheWalletAndTheTripsTotals()
	{
		ScratchPage page = StartTrip();
		int coins = Core.playerData.coins, bux = Core.playerData.bux;
		// On seed 3, the first three coin tokens include the grid's only Bux1, which goes to bux
		// instead of coins.
		List<CoinToken> found = page.scratchData.tokens.OfType<CoinToken>().Take(3).ToList();
		found.ForEach(t => TapCell(page, t.col, t.row));
		Host.Wait(2);

		int value = found.Where(t => t.coinType != CoinType.Bux1).Sum(t => t.coinType.coins);
		Assert.Equal(coins + value, Core.playerData.coins);
		Assert.Equal(bux + 1, Core.playerData.bux);
		Assert.Equal(value, page.coinsCollected);
		Assert.Equal(1, page.buxCollected);
		// Each coin tap uses one attempt.
		Assert.Equal(Config.SCRATCHES_NORMAL - 3, page.scratchCount);
	}

	[Fact]
	public void TapsAfterTheLastAttemptOpenTheOutOfAttemptsPopup()
	{
		ScratchPage page = StartTrip();
		UseAllAttempts(page);
		Assert.False(Shows("You're out of\nrescue attempts :("));

		TapCell(page, Cols - 1, Config.CHIP_GRID_ROWS - 1);
		Host.Wait(1);
		Assert.True(Shows("You're out of\nrescue attempts :("));
		Assert.Equal(0, page.scratchCount);
		Assert.False(page.grid.chips[page.grid.chips.Length - 1].hasBeenRevealed);
	}

	[Fact]
	public void ATapRightAfterTheLastAttemptFinishesAPatternWaitsForItsReward()
	{
		ScratchPage page = StartTrip();
		AnimalToken first = page.scratchData.tokens.OfType<AnimalToken>().First();
		// Keeping exactly the pattern's size makes the pattern use the last attempt. The extra tap
		// then must not open the popup while the reward is pending.
		UseAllAttempts(page, first.connectedTokens.Count);
		first.connectedTokens.ForEach(t => TapCell(page, t.col, t.row));
		TapCell(page, Cols - 1, Config.CHIP_GRID_ROWS - 1);
		Host.Wait(2);

		Assert.True(Shows("ADD TO ZOO"));
		Assert.Null(page.outOfAttemptsPopup);
	}

	[Fact]
	public void AttemptsBoughtWithBuxAreAddedAndTheBuxTaken()
	{
		ScratchPage page = StartTrip();
		UseAllAttempts(page);
		TapCell(page, Cols - 1, Config.CHIP_GRID_ROWS - 1);
		Host.Wait(1);
		// The 3 bux added cover the first purchase's cost.
		int bux = Core.playerData.bux += 3;

		Assert.True(Host.TapLabel("Buy 5 more\nattempts"));
		Host.Wait(1);
		Assert.Equal(bux - Config.MORE_ATTEMPTS_BUX_COST[0], Core.playerData.bux);
		Assert.Equal(5, page.scratchCount);
		Assert.True(Shows("5"));
		Assert.False(Shows("You're out of\nrescue attempts :("));
	}

	[Fact]
	public void BuyingAttemptsWithoutEnoughBuxAddsNone()
	{
		ScratchPage page = StartTrip();
		UseAllAttempts(page);
		TapCell(page, Cols - 1, Config.CHIP_GRID_ROWS - 1);
		Host.Wait(1);
		Core.playerData.bux = 0;

		Assert.True(Host.TapLabel("Buy 5 more\nattempts"));
		Host.Wait(1);
		Assert.Equal(0, page.scratchCount);
		Assert.Equal(0, page.extraAttemptsBought);
		Assert.NotNull(page.outOfAttemptsPopup);
	}

	[Fact]
	public void GameOversWayBackReturnsToTheZooAtTheHelipad()
	{
		EndTripAndGoBack(StartTrip());
		Assert.Null(ExploreSection.instance);
		Assert.Equal(ZooSection.instance.helipadIndex, ZooSection.instance.GetActiveLotIndex());
	}

	[Fact]
	public void ATapOnAnAnimalTabsTitleShowsItsPattern()
	{
		ScratchPage page = StartTrip();
		Assert.True(Host.TapLabel(page.tabs[0].titleLabel.text));
		Host.Wait(1);
		Assert.True(Host.TapLabel("Ok!"));
		Host.Wait(1);
		Assert.True(Shows("RESCUE PATTERN"));
	}

	[Fact]
	public void RegionInfoKeepsTheNamesOfAnimalsNotYetRescuedHidden()
	{
		Host.Start(TestData.NewFolder());
		Core.zooData.AddAnimalToZoo(Core.animalPedia.GetAnimalWithSlug("Duck"));
		Core.panelManager.ShowPanel(PanelType.RegionSelect);
		Host.Wait(1);
		// The Farm row's info button, left of its buy button.
		Host.Tap(-61.5f, 119.5f);
		Host.Wait(1);
		Assert.Contains(Host.Labels(), l => l.text.StartsWith("Common: Duck, ????, "));
	}

	[Fact]
	public void EveryTripPlacesItsPatternsInsideTheGridWithoutOverlap()
	{
		Host.Start(TestData.NewFolder());
		foreach (RegionData region in Core.animalPedia.regions) {
			// Twenty seeds per region check placement across layouts.
			for (int seed = 0; seed < 20; seed++) {
				RXRandom.PushSeed(seed);
				ScratchData data = new ScratchData(region);
				RXRandom.PopSeed();
				Assert.Equal(3, data.animals.Count);
				Assert.Equal(AnimalRarity.Common, data.animals[0].rarity);
				Assert.Equal(data.tokens.Count, data.tokens.Select(t => t.row * Cols + t.col).Distinct().Count());
				Assert.All(data.tokens, t => Assert.True(t.col < Cols && t.row < Config.CHIP_GRID_ROWS));
				// Every cell of an animal's pattern links to the full group.
				Assert.All(data.animals, a => Assert.Equal(a.tokenPattern.count, data.tokens.OfType<AnimalToken>().Count(t => t.animal == a && t.connectedTokens.Count == a.tokenPattern.count)));
				Assert.Single(data.tokens.OfType<CoinToken>(), t => t.coinType == CoinType.Bux1);
			}
		}
	}

	[Fact]
	public void ARescueThatFillsAPenBringsItsGardenAndCardWithoutARestart()
	{
		RegionData farm = null;
		ScratchPage page = StartTrip(() => {
			farm = Core.animalPedia.regions[0];
			Core.playerData.tutorialAccounts.Set("FiveAnimal", 1);
			Core.playerData.tutorialAccounts.Set("LevelUpAnimal", 1);
			foreach (AnimalData animal in farm.animalDatas) {
				Core.zooData.AddAnimalToZoo(animal);
				// Every Farm pen is one short of full, so whichever animal the trip holds fills
				// its pen.
				Core.zooData.GetPenForAnimal(animal).count = Config.MAX_ANIMALS_PER_PEN - 1;
			}
		});
		// Read again after the start, so the reference comes from the running game.
		farm = Core.animalPedia.regions[0];
		AnimalToken first = page.scratchData.tokens.OfType<AnimalToken>().First();
		first.connectedTokens.ForEach(t => TapCell(page, t.col, t.row));
		// The pen levels up, so the button shows after the level bar.
		Host.Wait(3);
		Assert.True(Host.TapLabel("ADD TO ZOO"));
		Host.Wait(1);
		EndTripAndGoBack(page);

		Assert.True(Shows("NEW FARM GARDEN!"));
		Assert.Contains(ZooSection.instance.GetLotDatas(), d => d is GardenLotData && ((GardenLotData)d).region == farm);
	}

	[Fact]
	public void ATripWithEveryChipOpenOffersOnlyTheEndByItself()
	{
		// 100 bux keeps buying attempts until the trip reaches SCRATCHES_MAX.
		ScratchPage page = StartTrip(() => Core.playerData.bux = 100);
		for (int i = 0; i < page.grid.chips.Length; i++) {
			if (page.grid.chips[i].hasBeenRevealed) continue;
			TapCell(page, i % Cols, i / Cols);
			Host.Wait(1.5f);
			// If a popup took the tap, the same cell is tried again.
			if (Host.TapLabel("ADD TO ZOO") || Host.TapLabel("Buy 5 more\nattempts")) i--;
			Host.Wait(1);
		}
		Host.Wait(2);
		Host.TapLabel("ADD TO ZOO");
		Host.Wait(2);

		Assert.Equal(Config.SCRATCHES_MAX, page.totalScratchesUsed);
		Assert.True(Shows("You're out of\nrescue attempts :("));
		// At the maximum, buying more is not offered.
		Assert.False(page.outOfAttemptsPopup.buyMoreButton.isVisible);
		Assert.True(Host.TapLabel("I'm\ndone"));
		Host.Wait(4);
		Assert.True(Shows("Back to\nthe zoo"));
	}
}
