/*
 * Pairs the office lot with its footer. The footer shows the office logo and two buttons: one
 * opens the review papers after the newspapers tutorial, and one opens the stats panel.
 */
using UnityEngine;

public class AdminLotData : LotData {

	public AdminLotData () {

	}

	public override Lot CreateLot (int index) {
		return new AdminLot (this, index);
	}

	public override Footer CreateFooter () {
		return new AdminLotFooter (this);
	}
}

public class AdminLotFooter : Footer {
		
	public AdminLotData lotData;

	public AdminLotFooter (AdminLotData lotData) : base (lotData) {
		this.lotData = lotData;

		MultiDualLabel logoLabel = new MultiDualLabel ();
		logoLabel.AddLabel (new DualLabel (DZFonts.SMALL, "THE", Color.white, Color.black.CloneWithNewAlpha (0.2f)));
		logoLabel.AddLabel (new DualLabel (DZFonts.SMALL_BOLD, " ZOO OFFICE", Color.white, Color.black.CloneWithNewAlpha (0.2f)));
		logoLabel.Align (0.5f);
		logoLabel.y = 21f;
		AddChild (logoLabel);

		SimpleButton reviewsButn = new SimpleButton ("ZOO\nREVIEWS", 74, 34, SimpleButtonColor.Purple);
		// With centres at -38 and 38 and a width of 74, the two buttons leave a 2-unit gap between
		// them.
		reviewsButn.x = -38;
		AddChild (reviewsButn);
		reviewsButn.SignalTap += (b) => {
			// The panel opens from the tutorial's callback, not straight from the tap.
			Core.tutor.DoNewspapersTutorial(() => {
				Core.panelManager.ShowPanel(PanelType.PaperSelect);
			});
		};

		SimpleButton statsButn = new SimpleButton ("ZOO\nSTATS", 74, 34, SimpleButtonColor.Orange);
		statsButn.x = 38;
		AddChild (statsButn);
		statsButn.SignalTap += (b) => {
			Core.panelManager.ShowPanel(PanelType.Stats);
		};

		reviewsButn.y = statsButn.y = -3;
	}

	public override void Destroy () {
	}
}
