/*
 * Draws the garden footer: a centred two-part title, a FREEDOM PROGRESS button that opens the
 * region's progress popup and, when sharing is on, a SHARE button.
 */
using UnityEngine;

public class GardenLotFooter : Footer {

	public GardenLotData lotData;

	public SimpleButton shareButton;

    public GardenLotFooter(GardenLotData lotData) : base(lotData) {
		this.lotData = lotData;

		MultiDualLabel titleLabel = new MultiDualLabel();
		titleLabel.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, lotData.region.title, Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		titleLabel.AddLabel(new DualLabel(DZFonts.SMALL, " STATUE GARDEN", Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		titleLabel.Align(0.5f);
		titleLabel.y = 21;
		AddChild(titleLabel);

		RegionData region = lotData.region;
		SimpleButton freedomProgressButton = new SimpleButton("FREEDOM\nPROGRESS", 100, 34, region.theme.simpleButtonColor, false);
		freedomProgressButton.canTapWhileDisabled = true;
		freedomProgressButton.y = -3;
		freedomProgressButton.x = -25;
		AddChild(freedomProgressButton);

		freedomProgressButton.SignalTap += (b) => {
			FreedomProgressPopup popup = new FreedomProgressPopup(region);
			Core.popupManager.ShowPopup(popup);
		};

		// With sharing on, the 100-wide progress button at x -25 spans -75 to 25 and the 48-wide
		// share button at 51 spans 27 to 75; with sharing off, the progress button is recentred at
		// 0. In toddler mode the share button is disabled but still tappable, so a tap shows the
		// toddler notice instead of sharing.
		if (SharingManager.SharingEnabled) {
			shareButton = new SimpleButton("SHARE", 48, 34, SimpleButtonColor.Pink, false);
			shareButton.canTapWhileDisabled = true;
			shareButton.isEnabled = !Core.settingsData.toddlerModeOn;
			shareButton.y = -3;
			shareButton.x = 51;
			shareButton.shouldDoTapEffect = false;
			AddChild(shareButton);

			shareButton.SignalTap += (b) => {
				SharingManager.Share("discozoo", "Check out my " + lotData.region.title + " trophies in Disco Zoo!", null);
			};

			shareButton.SignalDisabledTap += (b) => {
				DZUtils.ShowDisabledForToddler();
			};
		} else {
			freedomProgressButton.x = 0;
		}
	}

	public override void Destroy() {

	}

}
