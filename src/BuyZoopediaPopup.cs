/*
 * Builds the store popup that offers the ZooPedia purchase. With IAP on and store data loaded, it
 * looks up the item by its prefixed id and adds a buy button showing the localized price. If the
 * item is not found, only a log line is written and no button appears. Missing store data shows a
 * connection error, and disabled IAP shows a beta notice. The Close button and a tap on the
 * blocker both close the current store popup.
 */
using UnityEngine;

public class BuyZoopediaPopup : Popup {

	public DualLabel titleLabel;
	public SimpleButton okButton;

	public BuyZoopediaPopup() {
		popupBGElementName = "UI/Store/StorePopupBG";
		Setup(Config.POPUP_WIDTH, 146);

		titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "Hey there, want to buy\n the ZooPedia?", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(titleLabel);
		titleLabel.y = height/2 - 14;

		if(Config.IAP_ENABLED) {
			if(StoreManager.StoreDataAvailable) {

				// Info label
				var infoLabel = new DualLabel(DZFonts.MEDIUM, "The ZooPedia contains the\npatterns for every single\nanimal in the game!", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
				contentContainer.AddChild(infoLabel);
				infoLabel.y = titleLabel.y - 30;

				string itemId = StoreManager.StoreIdPrefix + StoreManager.ZoopediaId;
				var zooItem = Unibiller.GetPurchasableItemById(itemId);

				if(zooItem != null) {
					string priceText = "Buy ZooPedia!";
					string s = zooItem.localizedPriceString;
					// A null localized price is shown as "ERROR" instead of failing.
					if (s == null)
						s = "ERROR";
				
					string asciified = StoreManager.AsciifyPrice (s);

					var buyButton = new SimpleButton(priceText, 100, 38, SimpleButtonColor.Cyan);
					buyButton.AddSubLabel(new DualLabel(DZFonts.SMALL, asciified, Color.white, DZColors.TEXT_SHADOW), 5, -4);
					contentContainer.AddChild(buyButton);
					buyButton.effectManager = Core.popupEffectManager;
					buyButton.y = - 11;

					buyButton.canTapWhileDisabled = true;
					// In toddler mode the button stays tappable only so it can show the toddler
					// notice; a purchase starts only through SignalTap.
					buyButton.isEnabled = !Core.settingsData.toddlerModeOn;
					buyButton.SignalTap += (b) => {
						StoreManager.PurchaseItem(zooItem);
					};
					buyButton.SignalDisabledTap += (b) => {
						DZUtils.ShowDisabledForToddler();
					};
				} else {
					DZDebug.Log("ERROR: Couldn't find the IAP item with id = " + itemId);
				}
			} else {
				var errorLabel = new DualLabel(DZFonts.MEDIUM, "There was an error getting\nstore information. Check\nyour internet connection,\nyour device's settings, or\ntry again later.", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
				contentContainer.AddChild(errorLabel);
			}
		} else {
			var noIapLabel = new DualLabel(DZFonts.MEDIUM, "Store is currently\ndisabled for beta.");
			contentContainer.AddChild(noIapLabel);
		}
				
		okButton = new SimpleButton("Close", 62, 30, SimpleButtonColor.Red);
		contentContainer.AddChild(okButton);
		okButton.effectManager = Core.popupEffectManager;
		okButton.y = -height/2 + 22;
		
		okButton.SignalTap += (b) => {
			Core.storePopupManager.CloseCurrentPopup();
		};
	}

	public override void HandleBlockerTap () {
		// Routes a blocker tap through the Close button's handler so both close the popup the same
		// way; nothing happens if no handler is attached.
		if(okButton.SignalTap != null) okButton.SignalTap(okButton);
	}
}
