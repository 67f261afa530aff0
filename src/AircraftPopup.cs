/*
 * Offers a region's aircraft for coins once the region's zoo tier is reached, or straight away for
 * a reduced DiscoBux price. The requirement line shows how many more animals are needed. While
 * that number is not zero, the requirement blinks red and the coin price is dimmed. A tap on the
 * disabled Buy explains the missing animals first and the missing coins only second. The bux price
 * falls as the player moves through the tier. Every purchase path unlocks the region, makes it
 * current and plays the purchase effect.
 */
using UnityEngine;

public class AircraftPopup : Popup
{
	public DualLabel titleLabel;
	public DualLabel messageLabel;
	public DualLabel animalReqsLabel;

	public MultiDualLabel costLabel;

	public SimpleButton buyButton, cancelButton;
	public AircraftData aircraftData;
	public Aircraft aircraft;
	public FContainer shadow;
	public float aircraftHeight;

	public RegionData region;

	public AircraftPopup(RegionData region)
	{
		this.region = region;

		aircraftData = region.aircraft;
		aircraft = new Aircraft(aircraftData);
		aircraftHeight = aircraft.mainSprite.height;

		// The popup is 35 taller than the balloon variant, which leaves room for the requirement
		// line and the full-width bux button.
		height = 160 + aircraftHeight;

		aircraft.shouldAnimate = false;

		shadow = aircraft.CreateShadow();
		shadow.isVisible = true;
		shadow.y = -aircraftHeight/2 + 29;
		aircraft.y = -aircraftHeight/2 + 29;

		RXWatcher.Watch(aircraft);

		this.needsCoinsLabel = true;
		Setup(Config.POPUP_WIDTH, height);
		contentContainer.AddChild(shadow);
		contentContainer.AddChild(aircraft);

		string title = "Buy the " + aircraftData.title + "?";
		string message = "Use this to rescue animals\nfrom the " + region.title + " region.";



		titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, title, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(titleLabel);
		titleLabel.y = height / 2 - 11;


		messageLabel = new DualLabel(DZFonts.MEDIUM, message, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(messageLabel);
		messageLabel.SetAnchor(0.5f, 1);
		messageLabel.alpha = 0.9f;
		messageLabel.y = height / 2 - 25;

		string tierName = region.tier.name + " ZOO";
		int animalCount = Core.zooData.GetZooAnimalCount();
		int animalsRequired = region.tier.numAnimals;
		// The count is clamped at zero. With 30 required and 22 rescued the text asks for 8 more;
		// with 35 rescued it shows DONE!
		int numAnimalsNeeded = Mathf.Max(0, animalsRequired - animalCount);

		string reqText = "REQUIRES: " + tierName + "\n(RESCUE " + numAnimalsNeeded + " MORE ANIMALS)";
		if(numAnimalsNeeded == 0)
		{
			reqText = "REQUIRES: " + tierName + "\n(DONE!)";
		}

		animalReqsLabel = new DualLabel(DZFonts.SMALL, reqText, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);

		// COST ZONE
		
		costLabel = new MultiDualLabel();
		costLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, "COST: " + DZUtils.Commafy(region.aircraftCost.ToString()), DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW));
		costLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, DZFonts.SPACE_COIN, Color.white, DZColors.TEXT_SHADOW));
		costLabel.Align(0.5f);


		if(numAnimalsNeeded == 0) 
		{
			animalReqsLabel.mainLabel.color = DZColors.POPUP_BROWN  + new Color(0, 0.3f, 0); // green
		}
		else 
		{
			// Half alpha on the cost shows the coin price is out of reach until the animal
			// requirement is met.
			animalReqsLabel.Blink(DZColors.POPUP_BROWN + new Color(0.3f, 0, 0)); // red

			costLabel.alpha = 0.5f;
		}


		FSliceSprite holder = new FSliceSprite("UI/Rounded2", costLabel.textWidth + 10, 14, 4, 4, 4, 4);
		holder.color = DZColors.POPUP_BROWN;


		contentContainer.AddChild(holder);
		contentContainer.AddChild(animalReqsLabel);
		contentContainer.AddChild(costLabel);

		// Layout is anchored on the cost row: the requirement text sits 18 above it and the holder
		// 2 below it.
		costLabel.y = -height / 2 + 75;
		costLabel.x += 0.5f;
		animalReqsLabel.y = costLabel.y + 18;
		holder.y = costLabel.y - 2;
		
		// END COST ZONE
		
		
		float buttonWidth = 62;
		float buttonHeight = 30;
		float buttonBottom = -height / 2 + 47;
		
		buyButton = new SimpleButton("Buy!", buttonWidth, buttonHeight, SimpleButtonColor.Green);
		contentContainer.AddChild(buyButton);
		buyButton.effectManager = Core.popupEffectManager;
		buyButton.y = buttonBottom;

		buyButton.canTapWhileDisabled = true;


		buyButton.SetEnableCheck(delegate {
			bool hasCoins = Core.playerData.coins >= region.aircraftCost;
			// animalCount is captured once, at construction, while the coin balance is read again
			// on each check.
			bool hasAnimals = animalCount >= animalsRequired;
			
			return hasCoins && hasAnimals;
		});

		buyButton.SignalDisabledTap += delegate(SimpleButton button) {
			// Missing animals take priority over missing coins. The alert has no title, and its Ok
			// reopens this aircraft popup.
			if(animalCount < animalsRequired)
			{
				int animalsNeeded = animalsRequired - animalCount;

				string msg = "You need to rescue\n" + animalsNeeded + " more animals\nbefore you can buy\nthe " + aircraftData.title + "!";
				AlertPopup animalPopup = new AlertPopup("", msg, 100, false);
				animalPopup.messageLabel.y += 8;
				animalPopup.okButton.SignalTap += delegate(SimpleButton b2) {					
					Core.popupManager.ShowPopup(new AircraftPopup(region));
				};

				Core.popupManager.CloseThenShowPopup(animalPopup);
			}
			else 
			{
				DZUtils.ShowNeedsCoins();
			}
		};


		buyButton.SignalTap += delegate(SimpleButton b) {

			if(Config.FLURRY_ENABLED)
			{
				FlurryPlugin.instance.LogEvent("Bought_" + region.aircraft.slug, "BuyType", "Normal");
			}

			Core.accountant.ModifyCoins(-region.aircraftCost, "aircraftCost");
			
			Core.playerData.unlockedRegionAccounts.Set (region.slug, 1);
			Core.playerData.currentRegion = region;

			Core.popupManager.CloseCurrentPopup();
			FXPlayer.BuyAircraft(region.aircraft);
		};

		RXWatcher.Watch(buyButton);
		
		cancelButton = new SimpleButton("Nope", buttonWidth, buttonHeight, SimpleButtonColor.Red);
		contentContainer.AddChild(cancelButton);
		cancelButton.effectManager = Core.popupEffectManager;
		cancelButton.y = buttonBottom;
		
		cancelButton.SignalTap += delegate(SimpleButton b) {
			Core.popupManager.CloseCurrentPopup();
		};

		RXWatcher.Watch(cancelButton);
		
		float margin = ((width - buttonWidth - buttonWidth)/6 + buttonWidth/2)-2;
		cancelButton.x = -margin;
		buyButton.x = margin;


		// The bux offer spans the popup width minus 15 and sits 29 below the Buy/Nope row. It is
		// disabled only according to the toddler setting at construction.
		SimpleButton buyNowButton = new SimpleButton(string.Empty, Config.POPUP_WIDTH - 15, 24, SimpleButtonColor.Cyan);
		contentContainer.AddChild(buyNowButton);
		buyNowButton.effectManager = Core.popupEffectManager;
		buyNowButton.y = buttonBottom - 29;

		buyNowButton.canTapWhileDisabled = true;
		buyNowButton.isEnabled = !Core.settingsData.toddlerModeOn;

		int buxCost = region.aircraftBuxCost;

		Tier tierBefore = Core.tierManager.GetPreviousTier(region.tier);

		// With no previous tier, progress is counted from zero animals.
		int numAnimalsBefore = tierBefore == null ? 0 : tierBefore.numAnimals;
		int numAnimalsInTier = region.tier.numAnimals;

		int numAnimalsIntoTier = animalCount - numAnimalsBefore;

		// Progress is measured between the previous tier's animal count and this tier's. With 10
		// and 30 and 25 rescued, 15/20 = 0.75 is done, leaving 0.25. Clamp01 keeps the share
		// between 0 and 1 outside that range.
		float shareOfTierLeft = 1-  (Mathf.Clamp01(numAnimalsIntoTier/ ((float)numAnimalsInTier - (float)numAnimalsBefore)));
		
		// Half the bux cost is always charged and the other half scales with remaining progress;
		// buxCost 100 at 0.75 gives 50 + 37 = 87.
		int reducedCost = buxCost/2 + (int) ((buxCost/2f) * shareOfTierLeft);

		string buyNowText = "WANT IT NOW? " + DZUtils.Commafy(reducedCost.ToString()) + DZFonts.MULTIPLY_X_CHAR + DZFonts.BUX_CHAR;
		
		DualLabel buyNowLabel = new DualLabel(DZFonts.SMALL, buyNowText, Color.white, DZColors.TEXT_SHADOW);

		buyNowLabel.y = 2;
		buyNowButton.AddChild(buyNowLabel);

		RXWatcher.Watch(buyNowLabel);

		buyNowButton.SignalTap += delegate(SimpleButton b) {

			// The bux balance is checked at tap time and only leads to a confirmation. The bux are
			// spent only when the player taps Ok.
			if(Core.playerData.bux >= reducedCost)
			{
				string msg = "Are you sure you want to\nspend " + reducedCost + " DISCOBUX to buy\nthe " + aircraftData.title + " now?";
				AlertPopup buxPopup = new AlertPopup("Buy Aircraft Now?", msg, 120, true);

				buxPopup.okButton.SignalTap += delegate(SimpleButton b2) {
					
					if(Config.FLURRY_ENABLED)
					{
						FlurryPlugin.instance.LogEvent("Bought_" + region.aircraft.slug, "BuyType", "Bux");
					}

					Core.accountant.ModifyBux(-reducedCost, "Bought_" + region.aircraft.slug);

					Core.playerData.unlockedRegionAccounts.Set (region.slug, 1);
					Core.playerData.currentRegion = region;
					FXPlayer.BuyAircraft(region.aircraft);
				};

				buxPopup.cancelButton.SignalTap += delegate(SimpleButton b2) {
					// Cancelling returns to this aircraft offer, rebuilt from the region.
					Core.popupManager.ShowPopup(new AircraftPopup(region));
				};
				
				Core.popupManager.CloseThenShowPopup(buxPopup);

			}
			else 
			{
				DZUtils.ShowNeedsBux();
			}
			

		};

		buyNowButton.SignalDisabledTap += delegate(SimpleButton b) {
			DZUtils.ShowDisabledForToddler();
		};

		RXWatcher.Watch(buyNowButton);
	}

	public override void HandleBlockerTap()
	{
		// A tap on the backdrop behaves like Nope.
		if(cancelButton.SignalTap != null) { cancelButton.SignalTap(cancelButton); }
	}

	public override void Disable()
	{
		base.Disable();
		// The buy button stops taking touches in addition to the base disable.
		buyButton.button.isTouchable = false;
	}
}
