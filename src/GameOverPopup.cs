/*
 * Shows the end-of-trip summary over the scratch area. A box lists the rescued animals, or the bux
 * or coins found when none were rescued, and a message reflects how many of the trip's animals
 * were found. Buttons let the player buy another trip or return to the zoo. Show flags the explore
 * section as on game over, builds each part, and scales it in on a staggered delay. Per-update
 * checks keep the rescue button's enabled state, the sleeping-animal count and the blinking
 * current. Leaving for the zoo may show an interstitial ad, paced by a counter shared by all
 * popups.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameOverPopup:FContainer
{
    public FContainer boxContainer;
    public FSprite boxSprite;
    public DualLabel outOfAttemptsLabel, rescuedLabel;
    public SimpleButton rescueAgainButton, backToZooButton;
    ScratchPage scratchPage;
	/// <summary>
	/// Counts exits to the zoo across every instance, but only while ads are enabled and toddler
	/// mode is off. An ad shows when the count is a multiple of the configured rate, so with rate 3
	/// the first, fourth and seventh exits show one.
	/// </summary>
	private static int _numTimesExited = 0;

    public GameOverPopup(ScratchPage scratchPage)
    {
        this.scratchPage = scratchPage;
    }

    public void Show(float delay)
    {
		ExploreSection.instance.isOnGameOver = true;
		
		RegionTheme theme = scratchPage.theme;
		
		float scratchAreaCenter = -Config.SCRATCH_TAB_HEIGHT/2.0f;
		
        this.AddChild(boxContainer = new FContainer());
        boxContainer.AddChild(boxSprite = new FSprite(scratchPage.basePath + "GameOverBox"));
        boxContainer.AddChild(rescuedLabel = new DualLabel(DZFonts.SMALL_NARROW, "RESCUED ANIMALS", theme.lightTextColor, DZColors.TEXT_SHADOW));
        rescuedLabel.y = 16;
		
        List<AnimalData> animals = scratchPage.animalsFound;
		
		
		
		FXPlayer.RescueGameOver(delay);
        
		// With no animals rescued, the box shows the haul instead. Bux take precedence over coins,
		// and the region is notified only when neither animals nor bux were found.
		if (animals.Count == 0) {
			
			rescuedLabel.text = "YOU FOUND";
			
			string coinsOrBuxString;
			Color coinsColor;
			
			if (scratchPage.buxCollected > 0) {
				coinsOrBuxString = "" + scratchPage.buxCollected + " DISCOBUX";
				coinsColor = new Color(0.9f, 0.95f, 1.0f);
			} else {
				// Singular only for exactly one: 1 gives "1 COIN", while 0 gives "0 COINS".
				coinsOrBuxString = "" + scratchPage.coinsCollected + " COIN" + (scratchPage.coinsCollected == 1 ? "" : "S");
				coinsColor = theme.whiteTextColor;
				scratchPage.region.HandleNoAnimalsOrBuxFound();
			}
			
			
			DualLabel coinsAndBuxLabel = new DualLabel(DZFonts.MEDIUM_BOLD, coinsOrBuxString, coinsColor, DZColors.TEXT_SHADOW);
			boxContainer.AddChild(coinsAndBuxLabel);
			
			coinsAndBuxLabel.y = 1;
			coinsAndBuxLabel.scale = 0.0f;
			Go.to(coinsAndBuxLabel, 0.4f, new TweenConfig().setDelay(delay + 0.6f).floatProp("scale", 2f).setEaseType(EaseType.BackOut));
			
		} else {
			
			FContainer animalContainer = new FContainer();
			boxContainer.AddChild(animalContainer);
			
			// Boxes are laid out center to center: each later box moves on by half its own width,
			// and each box but the last adds half its width plus spacing. With widths 40 and 20,
			// the first box sits at 0, totalWidth becomes 24, and the second sits at 34. Shifting
			// the row by -17 then centers the two boxes at -17 and 17.
			float spacing = 4.0f;
			
			float totalWidth = 0.0f;
			for (int i = 0; i < animals.Count; i++) {
				FContainer animalBox = new FContainer();
				animalBox.y = -3;
				FSprite sprite = new FSprite(animals[i].bigElement);
				
				FSprite shadowSprite = new FSprite("Extra/animal_shadow_big");
				animalBox.AddChild(shadowSprite);
				shadowSprite.alpha = 0.13f;
				
				sprite.anchorY = 0;
				sprite.y = -9;
				animalBox.AddChild(sprite);
				
				// Makes the shadow 1.2 times the animal's width and aligns it with the sprite's
				// base, which is its bottom edge at y -9.
				shadowSprite.scaleX = sprite.width/shadowSprite.width * 1.2f;
				shadowSprite.y = sprite.y;
				
				
				if (i != 0) {
					totalWidth += sprite.width/2;
				}
				
				animalBox.x = totalWidth;
				
				if (i < animals.Count-1) {
					totalWidth += sprite.width/2 + spacing;
				}
				
				animalContainer.AddChild(animalBox);
				
				animalBox.scale = 0.0f;
				Go.to(animalBox, 0.4f, new TweenConfig().setDelay(delay + 0.8f + i * 0.2f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
			}
			animalContainer.x = -totalWidth/2;
			
		}
        
        string outOfScratchesMessageString="";
		
		int countFound = scratchPage.animalsFound.Count;
		int totalNumAnimals = scratchPage.scratchData.animals.Count;
		
		// Finding every animal picks from a list keyed by the trip's total of one to three; any
		// other total leaves the message empty. Partial results fall through to the lists for two,
		// one and anything else.
		if (countFound == totalNumAnimals) {
			
			if (totalNumAnimals == 1) {
				outOfScratchesMessageString = (string)(RXRandom.GetRandomItem(
					new string[]{"Amazing job!", "Great rescue!", "Fantastic rescue!", "Wonderful!"}));
			} else if (totalNumAnimals == 2) {
				outOfScratchesMessageString = (string)(RXRandom.GetRandomItem(new string[]{
					"Wow, you got both!", "Both animals? Wow!", "Amazing job!", "Great rescue!\nYou got both animals!", "Fantastic rescue!", "Awesome rescue!"}));
			} else if (totalNumAnimals == 3) {
				outOfScratchesMessageString = (string)(RXRandom.GetRandomItem(
					new string[]{"Wow, you got all three!", "All three? Wow!", "Great rescue! Amazing!", "Fantastic rescue!",
					"Wonderful!", "Awesome rescue!"}));
			}
		
		} else if (countFound == 2) {
			
			outOfScratchesMessageString = (string)(RXRandom.GetRandomItem(new string[]{"You got two of them!\nNice job!", "Great rescue!", 
				"Two animals? Great work!", "Solid rescue!", "Very nice!"}));
				
		} else if (countFound == 1) {
			outOfScratchesMessageString = (string)(RXRandom.GetRandomItem(new string[]{"Not bad!", "Nice try!",
				"Good job!", "You got one!", "Good rescue!"}));
		} else {
			outOfScratchesMessageString = (string)(RXRandom.GetRandomItem(new string[]{
				"Nice try!", "Good attempt!", "Keep trying! :)"}));
		}
		
        this.AddChild(outOfAttemptsLabel = new DualLabel(DZFonts.MEDIUM_BOLD, outOfScratchesMessageString, theme.whiteTextColor, DZColors.TEXT_SHADOW));
        
        float rescueButtonSpacing = 14.0f;
        
        this.AddChild(rescueAgainButton = new SimpleButton("Rescue again?", 76 + rescueButtonSpacing, 32, scratchPage.region.theme.simpleButtonColor));
        this.AddChild(backToZooButton = new SimpleButton("Back to\nthe zoo", 76 - rescueButtonSpacing, 32, SimpleButtonColor.Orange));
		
		
		
		// Shows the region's explore cost, the same amount the enable check below compares with
		// the player's coins.
		rescueAgainButton.AddSubLabel(new DualLabel(DZFonts.SMALL_BOLD, "" + scratchPage.region.GetExploreCost() + DZFonts.SPACE_COIN, 
			DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW), 4, -3.0f);
		
		
		
		// let's set the overall x positions
		float buttonXExtent = 39.0f;
		// Both buttons shift left by half the spacing, so back to zoo sits at -46 and rescue again
		// at 32, with widths of 62 and 90.
		backToZooButton.x = -buttonXExtent - rescueButtonSpacing/2;
		rescueAgainButton.x = buttonXExtent - rescueButtonSpacing/2;
		
        outOfAttemptsLabel.y = scratchAreaCenter + 48;
		boxContainer.y = scratchAreaCenter + 8;
		backToZooButton.y = rescueAgainButton.y = scratchAreaCenter - 40;
        
        boxContainer.scale = 0.0f;
       
        Go.to(boxContainer, 0.4f, new TweenConfig().setDelay(delay + 0.3f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
        rescuedLabel.scale = 0.0f;
		Go.to(rescuedLabel, 0.4f, new TweenConfig().setDelay(delay + 0.6f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
		
        outOfAttemptsLabel.scale = 0.0f;
        Go.to(outOfAttemptsLabel, 0.4f, new TweenConfig().setDelay(delay + 0.5f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
        backToZooButton.scale = 0.0f;
        Go.to(backToZooButton, 0.4f, new TweenConfig().setDelay(delay + 0.8f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
        rescueAgainButton.scale = 0.0f;
        Go.to(rescueAgainButton, 0.4f, new TweenConfig().setDelay(delay + 0.8f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
		backToZooButton.SignalTap += HandleBackToZooTap;
        rescueAgainButton.SignalTap += HandleRescueAgainTap;
		
		
		
		// Because canTapWhileDisabled is set, taps still arrive while coins are short, and they
		// prompt for more coins instead of buying.
		rescueAgainButton.SignalDisabledTap += delegate(SimpleButton b) {
			DZUtils.ShowNeedsCoins();
		};
		
		rescueAgainButton.canTapWhileDisabled = true;
		
		rescueAgainButton.SetEnableCheck(() => {
			// this gets checked every update
			return Core.playerData.coins >= scratchPage.region.GetExploreCost();
		});
		
		
		
		
        // asleepLabel
        DualLabel asleepLabel = new DualLabel(DZFonts.SMALL, "", new Color(1, 0.9f, 0.9f, 1), DZColors.TEXT_SHADOW_LIGHT);
		asleepLabel.SetPosition(backToZooButton.x, backToZooButton.y - 21);
		AddChild(asleepLabel);
		
        asleepLabel.scale = 0.0f;
        Go.to(asleepLabel, 0.4f, new TweenConfig().setDelay(delay + 0.85f).floatProp("scale", 1f).setEaseType(EaseType.BackOut));
		
		// Starts at -1 so the first update always writes the text. After that, text and alpha
		// change only when the sleeping count does, and the label stays invisible at zero.
		int previousAsleepCount = -1;
		asleepLabel.ListenForUpdate(delegate {
			int asleepCount = Core.accountant.GetSleepingAnimalCount();
			if (previousAsleepCount != asleepCount) {
				previousAsleepCount = asleepCount;
				asleepLabel.text = "" + asleepCount + " ANIMAL" + (asleepCount != 1 ? "S" : "") + "\nASLEEP";
				if (asleepCount > 0) {
					asleepLabel.alpha = 1.0f;
				} else {
					asleepLabel.alpha = 0.0f;
				}
			}
			
			// blink
			if (asleepCount > 0) {
				// Alternates between two pinks every 0.15 s while any animal sleeps. Once this
				// listener turns on the zoo button's blink, it never turns it off.
				if (Time.time % 0.3f < 0.15f) {
					asleepLabel.mainLabel.color = new Color(1, 0.9f, 0.9f);
				} else {
					asleepLabel.mainLabel.color = new Color(1, 0.7f, 0.7f);
				}
				backToZooButton.shouldBlink = true;
				
			}
		});
		
		
		
		if (Core.tutor.ShouldBlinkBackToZoo()) {
			backToZooButton.shouldBlink = true;
		}
		
    }
	
    private void HandleBackToZooTap (SimpleButton obj)
    {
        Core.sectionManager.ShowSection(SectionType.Zoo, new ZooSectionCommand(()=>{
			// this function was made solely to make sure that
			// when we jump back into the ZooSection, the
			// helipad is showing. this ensures the
			// tutorial is properly started and shown
			return ZooSection.instance.helipadIndex;
		}));

		if (Config.CHARTBOOST_ENABLED && !Core.settingsData.toddlerModeOn) {
			if (_numTimesExited % Config.CHARTBOOST_AD_RATE == 0) {
				ChartboostAndroid.showInterstitial(CBLocation.HomeScreen);
			}
			_numTimesExited++;
		}
    }

    /// <summary>
    /// Reached only when the enable check passes, since taps on the disabled button go to the
    /// needs-coins prompt instead.
    /// </summary>
    private void HandleRescueAgainTap (SimpleButton obj)
    {
        scratchPage.region.PurchaseRescueTrip();
        ExploreSection.instance.ShowPage(new ScratchPage(scratchPage.region));
    }
    
}
