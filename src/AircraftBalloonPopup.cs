/*
 * Asks the player to buy a region's aircraft with coins. It shows the aircraft, not animated,
 * above its shadow, plus the price in a brown holder. Buy is enabled only while coins cover the
 * cost, and tapping Nope or the backdrop closes the popup. A purchase deducts coins, marks the
 * region unlocked, makes it the current region, closes the popup and plays the purchase effect.
 */
using UnityEngine;

public class AircraftBalloonPopup : Popup
{
	public DualLabel titleLabel;
	public DualLabel messageLabel;
	public MultiDualLabel costLabel;
	public SimpleButton buyButton, cancelButton;

	public AircraftData aircraftData;
	public Aircraft aircraft;
	public FContainer shadow;
	public float aircraftHeight;

	public RegionData region;

	public AircraftBalloonPopup(RegionData region)
	{
		this.region = region;

		aircraftData = region.aircraft;
		aircraft = new Aircraft(aircraftData);
		aircraftHeight = aircraft.mainSprite.height;

		// The popup grows with the aircraft sprite: an 80-high sprite gives a height of 125 + 80 =
		// 205.
		height = 125 + aircraftHeight;

		aircraft.shouldAnimate = false;

		shadow = aircraft.CreateShadow();
		shadow.isVisible = true;
		// The aircraft and its shadow share one base line, 7 above the sprite's lower half: for an
		// 80-high sprite, bottom = -40 + 7 = -33.
		float bottom = -aircraftHeight / 2 + 7;
		shadow.y = bottom;
		aircraft.y = bottom;

		// The PopupManager reads this flag when the popup is shown, so the coin balance is visible
		// next to the price.
		this.needsCoinsLabel = true;
		Setup(Config.POPUP_WIDTH, height);
		contentContainer.AddChild(shadow);
		contentContainer.AddChild(aircraft);

		string title = "Buy the " + aircraftData.title + "?";
		string message = "Use this to rescue animals\nfrom the " + region.title + " region.";

		titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, title, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(titleLabel);
		titleLabel.y = height / 2 - 14;


		messageLabel = new DualLabel(DZFonts.MEDIUM, message, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(messageLabel);
		messageLabel.SetAnchor(0.5f, 1);
		messageLabel.alpha = 0.9f;
		messageLabel.y = height / 2 - 28;

		// COST ZONE

		costLabel = new MultiDualLabel();
		costLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, "COST: " + region.aircraftCost, DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW));
		costLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, DZFonts.SPACE_COIN, Color.white, DZColors.TEXT_SHADOW));
		costLabel.Align(0.5f);
		// The holder is sized from the label's text width plus 10, then placed 2 below the label.
		FSliceSprite holder = new FSliceSprite("UI/Rounded2", costLabel.textWidth + 10, 14, 4, 4, 4, 4);
		holder.color = DZColors.POPUP_BROWN;
		contentContainer.AddChild(holder);
		contentContainer.AddChild(costLabel);
		costLabel.y = -height / 2 + 52;
		costLabel.x += 0.5f;
		holder.y = costLabel.y - 2;

		// END COST ZONE

		float buttonWidth = 62;
		float buttonHeight = 30;
		float buttonBottom = -height / 2 + 22;

		buyButton = new SimpleButton("Buy!", buttonWidth, buttonHeight, SimpleButtonColor.Green);
		contentContainer.AddChild(buyButton);
		buyButton.effectManager = Core.popupEffectManager;
		buyButton.y = buttonBottom;

		buyButton.SetEnableCheck(() => {
			// The check reads the coin balance at call time.
			return Core.playerData.coins >= region.aircraftCost;
		});

		buyButton.SignalTap += delegate(SimpleButton b) {

			if(Config.FLURRY_ENABLED)
			{
				FlurryPlugin.instance.LogEvent("Bought_" + region.aircraft.slug, "Animals_in_zoo", Core.zooData.GetZooAnimalCount().ToString());
			}

			// Coins are deducted before the region is recorded with value 1 in
			// unlockedRegionAccounts and made current.
			Core.accountant.ModifyCoins(-region.aircraftCost, "aircraftCost");
			
			Core.playerData.unlockedRegionAccounts.Set (region.slug, 1);
			Core.playerData.currentRegion = region;

			Core.popupManager.CloseCurrentPopup();
			FXPlayer.BuyAircraft(region.aircraft);
		};
		

		
		cancelButton = new SimpleButton("Nope", buttonWidth, buttonHeight, SimpleButtonColor.Red);
		contentContainer.AddChild(cancelButton);
		cancelButton.effectManager = Core.popupEffectManager;
		cancelButton.y = buttonBottom;

		cancelButton.SignalTap += delegate(SimpleButton b) {
			Core.popupManager.CloseCurrentPopup();
		};

		// The two buttons are spaced symmetrically about the centre. For a width of 200: (200 -
		// 124)/6 + 31 - 2 ≈ 41.7, so Nope sits at -41.7 and Buy at +41.7.
		float buttonX = ((width - buttonWidth - buttonWidth)/6 + buttonWidth/2)-2;
		cancelButton.x = -buttonX;
		buyButton.x = buttonX;
	}

	public override void HandleBlockerTap()
	{
		// A tap on the backdrop behaves like Nope.
		if(cancelButton.SignalTap != null) { cancelButton.SignalTap(cancelButton); }
	}

	public override void Disable()
	{
		base.Disable();
		// On top of the base disable, the buy button stops taking touches while the popup closes.
		buyButton.button.isTouchable = false;
	}
}
