using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CardTests
{
	// Starts a saved zoo of the first `pens` animals, `count` each, awake or asleep.
	static string StartZoo(int pens, int count, bool asleep, Action changes = null)
	{
		string folder = TestData.NewSave(() => {
			for (int i = 0; i < pens; i++) {
				PenData pen = new PenData(Core.animalPedia.allAnimals[i], count);
				// Zero ticks left means asleep; the level's maximum means fully awake.
				pen.awakeTimer.ticksLeft = asleep ? 0 : pen.levelMaxAwakeTicks;
				Core.zooData.penDatas.Add(pen);
			}
			// Marks the five-animal tutorial as seen so its popup does not cover the cards.
			// TutorialShowsOnce resets it to 0 to bring the popup back.
			Core.playerData.tutorialAccounts.Set("FiveAnimal", 1);
			changes?.Invoke();
		});
		Host.Start(folder);
		Host.Wait(0.1f);
		return folder;
	}

	static int Shown(string text)
	{
		// Each card's text is on two labels, so halving gives the card count. For example, 2
		// matching labels count as 1 card.
		return Host.Labels().Count(l => l.text == text) / 2;
	}

	static void StartIncident(IncidentType type)
	{
		// A fresh stockpile holding only this type forces the incident type. Zeroing both timers
		// makes the check run on the next frames.
		Core.incidentManager.incidentStockpile = new RXStockpile<IncidentType>();
		Core.incidentManager.incidentStockpile.AddItem(type, 1);
		Core.playerData.incidentTimer.ticksLeft = 0;
		Core.incidentManager.secondsUntilCheckIncident = 0;
		Host.Wait(0.1f);
	}

	static void CloseTutorial()
	{
		// TapLabel returns false once no "Next" label is left, so this steps through every page.
		while (Host.TapLabel("Next")) { }
		Assert.True(Host.TapLabel("Ok!"));
		Host.Wait(0.5f);
	}

	[Fact]
	public void AsleepPenShowsOneCardThatGoesToItUntilADiscoWakesIt()
	{
		StartZoo(1, 3, true);
		Core.Refresh();
		Host.Wait(0.1f);
		// The first animal is the duck, so its single asleep pen shows one card.
		Assert.Equal(1, Shown("DUCKS ASLEEP!"));

		Assert.True(Host.TapLabel("DUCKS ASLEEP!"));
		Host.Wait(1);
		Assert.IsType<PenLotData>(ZooSection.instance.GetLotDatas()[ZooSection.instance.GetActiveLotIndex()]);

		// A minute of disco wakes the pen, and its card goes.
		Core.accountant.StartDisco(Constants.TICKS_IN_A_MINUTE);
		Host.Wait(0.1f);
		Assert.Equal(0, Shown("DUCKS ASLEEP!"));
	}

	[Fact]
	public void DiscoWakeCardBuysAnHourOfDiscoForBux()
	{
		StartZoo(10, 3, true);
		Core.playerData.bux = 5;
		Assert.True(Host.TapLabel("WAKE ALL WITH A DISCO!"));
		Assert.True(Host.TapLabel("Ok!"));
		Host.Wait(0.5f);

		// 5 bux pays for one hour of disco, which wakes all ten pens.
		Assert.Equal(5 - (int)Config.BUX_COST_PER_HOUR, Core.playerData.bux);
		Assert.Equal(0, Core.accountant.GetSleepingAnimalCount());
		Assert.Empty(Core.cardManager.cards);
	}

	[Fact]
	public void DiscoWakeCardGoesWhenToddlerModeIsTurnedOn()
	{
		StartZoo(10, 3, true);
		Assert.Equal(1, Shown("WAKE ALL WITH A DISCO!"));
		// "Off" is the toddler-mode toggle, switched on by this tap.
		foreach (string text in new[] { "MENU", "OPTIONS", "Advanced Options", "Off" }) TestData.Tap(text);

		Assert.True(Core.settingsData.toddlerModeOn);
		Assert.Equal(0, Shown("WAKE ALL WITH A DISCO!"));
		Assert.DoesNotContain(Core.cardManager.cards, c => c is DiscoWakeCard);
	}

	[Fact]
	public void SellOfferCardSellsTheAnimals()
	{
		StartZoo(16, 12, false);
		StartIncident(IncidentType.SellAnimal);
		SellAnimalIncident incident = (SellAnimalIncident)Core.incidentManager.currentIncident;
		int coins = Core.playerData.coins;

		Assert.True(Host.TapLabel("OFFER FOR YOUR " + incident.penData.animalData.titlePlural.ToUpper() + "!"));
		Host.Wait(0.5f);
		// The button uses the singular title when only one animal is sold.
		Assert.True(Host.TapLabel("Sell " + (incident.sellCount == 1 ? incident.penData.animalData.title : incident.penData.animalData.titlePlural)));
		Host.Wait(0.5f);

		Assert.Equal(coins + incident.coins, Core.playerData.coins);
		Assert.Equal(12 - incident.sellCount, incident.penData.count);
		Assert.Null(Core.incidentManager.currentIncident);
		Assert.Empty(Core.cardManager.cards);
	}

	[Fact]
	public void HappyEventCardPaysAndEndsTheIncident()
	{
		StartZoo(6, 4, false);
		StartIncident(IncidentType.HappyEvent);
		HappyEventIncident incident = (HappyEventIncident)Core.incidentManager.currentIncident;
		int coins = Core.playerData.coins;

		Assert.True(Host.TapLabel("HAPPY " + incident.penData.animalData.titlePlural.ToUpper() + "!"));
		Host.Wait(0.1f);

		Assert.Equal(coins + incident.coins, Core.playerData.coins);
		Assert.Null(Core.incidentManager.currentIncident);
		Assert.Empty(Core.cardManager.cards);
	}

	[Fact]
	public void MissingAnimalHidesInItsPenWhereATapFindsAndRewardsIt()
	{
		StartZoo(11, 5, false);
		StartIncident(IncidentType.MissingAnimal);
		MissingAnimalIncident incident = (MissingAnimalIncident)Core.incidentManager.currentIncident;
		int wealth = Core.playerData.coins + Core.playerData.bux;

		while (Core.cardManager.cards.Count > 0) {
			// The card is taken before the tap because finding the animal removes it from the
			// list.
			MissingAnimalCard card = (MissingAnimalCard)Core.cardManager.cards[0];
			Assert.True(Host.TapLabel("FIND THE " + incident.startPen.animalData.title.ToUpper() + "!"));
			Host.Wait(1);
			CloseTutorial();
			Vector2 p = card.animalEntity.mainSprite.LocalToGlobal(Vector2.zero);
			Host.Tap(p.x, p.y);
			Host.Wait(0.5f);
		}
		// The last find brings one more popup, closed here.
		CloseTutorial();

		Assert.Null(Core.incidentManager.currentIncident);
		Assert.True(Core.playerData.coins + Core.playerData.bux > wealth);
	}

	[Fact]
	public void MissingAnimalHidesInItsPenWhileItsCardIsPushedOffScreen()
	{
		StartZoo(11, 5, false);
		StartIncident(IncidentType.MissingAnimal);
		MissingAnimalCard card = (MissingAnimalCard)Core.cardManager.cards[0];
		Core.animalPedia.regions.ForEach(region => {
			region.SetHasGarden(true);
			// Garden trophy cards for every region push the missing-animal card off screen.
			Core.cardManager.AddCard(new GardenTrophyCard(region));
		});
		Host.Wait(0.1f);
		Assert.False(card.isVisible);

		// Going to the pen must still place the hidden animal, though its card is not visible.
		ZooSection.instance.GoToLot(ZooSection.instance.GetLotDatas().FindIndex(d => d is PenLotData && ((PenLotData)d).penData == card.penData), true);
		Host.Wait(0.1f);
		Assert.NotNull(card.animalEntity);
	}

	[Fact]
	public void AnimalThatLiftsARegionsReviewBringsItsNewspaperCard()
	{
		// At 28 ducks, a 29th does not lift the Farm review. A 30th lifts it to D.
		StartZoo(1, 28, false);
		AnimalData duck = Core.zooData.penDatas[0].animalData;

		Core.zooData.AddAnimalToZoo(duck);
		Host.Wait(0.1f);
		Assert.Equal(0, Shown("FARM REVIEW: D!"));

		Core.zooData.AddAnimalToZoo(duck);
		Host.Wait(0.1f);
		Assert.Equal(1, Shown("FARM REVIEW: D!"));
	}

	[Fact]
	public void TutorialShowsOnce()
	{
		string folder = StartZoo(5, 1, false);
		// Setting the account back to 0 makes the tutorial show on the next start.
		Core.playerData.tutorialAccounts.Set("FiveAnimal", 0);
		Core.instance.SaveAllData();
		Host.Start(folder);
		Host.Wait(0.5f);
		CloseTutorial();
		Core.instance.SaveAllData();

		Host.Start(folder);
		Host.Wait(0.5f);
		Assert.False(Host.TapLabel("Next"));
	}

	// Goes away for an hour: the coins the away popup shows.
	static int AwayForAnHour()
	{
		// Moving the last-seen tick back an hour, then pausing and resuming, runs the away check.
		Core.playerData.ticks -= TimeSpan.TicksPerHour;
		Host.Pause();
		Host.Resume();
		Host.Wait(0.5f);
		string text = Host.Labels().First(l => l.text.StartsWith("Your zoo earned")).text;
		// The second line is read as a number, so "1,234 coins!" gives 1234.
		return int.Parse(text.Split('\n')[1].Replace(" coins!", string.Empty), System.Globalization.NumberStyles.AllowThousands);
	}

	[Fact]
	public void LongAbsenceShowsTheCoinsEarnedAndAddsLaterSums()
	{
		StartZoo(1, 1, false);
		// Ten hours of disco keeps the pen awake through both absences.
		Core.accountant.StartDisco(10 * TimeSpan.TicksPerHour);

		int first = AwayForAnHour();
		Assert.True(first > 50);
		// The second popup adds the new hour to the first, give or take one coin of rounding.
		Assert.InRange(AwayForAnHour(), 2 * first - 1, 2 * first + 1);
	}

	[Fact]
	public void RatingCardOpensTheStorePageOnce()
	{
		// Played for more than 35 minutes: the next check, a minute on, asks.
		StartZoo(0, 0, false, () => Core.playerData.totalInGameTicks = 36 * Constants.TICKS_IN_A_MINUTE);
		// 61 seconds covers the one-minute check.
		Host.Wait(61);
		Assert.True(Host.TapLabel("ENJOYING THE ZOO?"));
		Assert.True(Host.TapLabel("Rate!"));
		Host.Wait(0.1f);

		Assert.Equal(Config.RATE_ME_URL, Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("hasAskedForRating"));
		Assert.Empty(Core.cardManager.cards);
		// With hasAskedForRating set, a further minute brings no new card.
		Host.Wait(61);
		Assert.Empty(Core.cardManager.cards);
	}

	[Fact]
	public void PauseSchedulesTheFirstAndTheAllAsleepNotifications()
	{
		StartZoo(3, 1, false);
		// Pen i falls asleep after i hours. Pen 0 is already asleep, pen 1 is next, and pen 2 puts
		// all to sleep at 7200 seconds, with a few seconds allowed for elapsed time.
		Core.zooData.penDatas.ForEach(pen => pen.awakeTimer.ticksLeft = Core.zooData.penDatas.IndexOf(pen) * TimeSpan.TicksPerHour);
		Host.Pause();
		Assert.Equal(new[] { "Your Goats have fallen asleep!", "All of your animals are asleep!" }, ELANManager.scheduled.Select(n => n.body));
		Assert.InRange(ELANManager.scheduled[1].delaySeconds, 7200, 7205);
	}
}
