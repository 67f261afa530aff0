/*
 * Builds the scratch tab for DiscoBux, showing a bux icon. Tapping it opens an info alert listing
 * what bux can buy. The alert's OK button opens the store, but in toddler mode the button is
 * disabled and a tap on it shows the toddler notice instead, which canTapWhileDisabled allows.
 */
using UnityEngine;

public class BuxScratchTab : ScratchTab {
	
	public BuxScratchTab(ScratchPage scratchPage) 
				: base(scratchPage, 1, "DISCOBUX", RXColor.GetColorFromHex(0xaaddff), RXColor.GetColorFromHex(0xffccdd)) {
		
		var buxSprite = new FSprite("Collectibles/Bux1");
		buxSprite.SetPosition(0, 8);
		iconContainer.AddChild(buxSprite);
		buxSprite.y -= 3;
		titleLabel.y -= 2;
		

		background.SignalPress += (button) => {
			DoTapEffect();

			var alert = new AlertPopup("Disco Bux Info", "DISCOBUX are very useful,\nyou can use them to:", 150, true);
			alert.needsBuxLabel = true;
			// Shifts the message label to leave room for the bullet list, which is anchored at its
			// top-left corner below it.
			alert.messageLabel.y += 25;
			var bulletLabel = new DualLabel(DZFonts.MEDIUM, "- Buy more rescue attempts\n- Hurry habitat construction\n- Start Discos\n- Rush Discos",
				DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
			bulletLabel.SetAnchor(0, 1);
			bulletLabel.SetPosition(-60, 13);
			alert.AddChild(bulletLabel);
			alert.cancelButton.mainLabel.text = "Close";
			alert.okButton.mainLabel.text = "Get Bux!";
			alert.okButton.color = SimpleButtonColor.Cyan;
			alert.okButton.canTapWhileDisabled = true;
			alert.okButton.isEnabled = !Core.settingsData.toddlerModeOn;
			alert.okButton.SignalTap += (b) => {
				DZUtils.ShowStore();
			};
			alert.okButton.SignalDisabledTap += (b) => {
				DZUtils.ShowDisabledForToddler();
			};
			Core.popupManager.ShowPopup(alert);
		};
	}
}
