/*
 * Shows a store panel with one button offering free currency for watching a rewarded video. If an
 * ad is available, a confirm popup appears. Confirming it subscribes to the ad-viewed event and
 * then shows the ad. If no ad is available, an alert says there are no offers.
 */
using UnityEngine;

public class StorePanel : Panel
{
    public StorePanel() : base(PanelType.Store)
    {
        Setup(Config.PANEL_WIDTH, Config.PANEL_HEIGHT);

        DualLabel infoLbl = new DualLabel(DZFonts.MEDIUM, "YOUR ONE-STOP SHOP\nFOR DISCOBUX");
        contentContainer.AddChild(infoLbl);
        infoLbl.y = -20;

        SimpleButton freeOfferButton = new SimpleButton("GET FREE DISCOBUX", 120, 40, SimpleButtonColor.Cyan, true);
        contentContainer.AddChild(freeOfferButton);
        // Centred halfway down the panel.
        freeOfferButton.y = -height / 2 ;
        
        freeOfferButton.SignalTap += delegate(SimpleButton b) {
            if (Vungle.isAdvertAvailable()) {
                AlertPopup yesNoPopup = new AlertPopup("Watch a Video?", "Would you like to watch a\nshort video for 1 discobux?", 100, true);
                yesNoPopup.okButton.SignalTap += delegate(SimpleButton ok) {
                    // The subscription is made before the ad is shown so that the viewed event
                    // cannot be missed.
                    Vungle.onAdViewedEvent += HandleAdViewedEvent;
                    Vungle.displayIncentivizedAdvert(false, string.Empty);
                };
                Core.popupManager.ShowPopup(yesNoPopup);
            } else {
                AlertPopup alertPopup = new AlertPopup("No Free Offers", "Sorry, no free offers\nat this time. Check\nback later!", 100, false);
                Core.popupManager.ShowPopup(alertPopup);
            }
        };
    }

    private void HandleAdViewedEvent(double viewTime, double adLength)
    {
        // The handler unsubscribes before anything else, so each subscription is handled once
        // whether or not the reward is paid.
        Vungle.onAdViewedEvent -= HandleAdViewedEvent;
        
        // A reward is paid only when the viewing time reached the full ad length; a skipped ad
        // grants nothing.
        if (viewTime >= adLength) {
            Core.accountant.ModifyBux(1, "vungle");
            AlertPopup alertPopup = new AlertPopup("Thanks For Watching", "Here's 1 free discobux!", 80, false);
            Core.popupManager.ShowPopup(alertPopup);
        }
    }

    public override void Disable()
    {
        base.Disable();
    }
}
