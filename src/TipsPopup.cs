/*
 * Shows one tip taken from TipManager, with a Next button that replaces this popup by a new one
 * holding the following tip and a Close button. Every construction advances and saves the tip
 * rotation, and a tap outside the popup acts the same as Close.
 */
using UnityEngine;

public class TipsPopup : Popup
{
    public DualLabel titleLabel;
    public DualLabel messageLabel;
    public SimpleButton nextButton;
    public SimpleButton closeButton;

    public TipData tipData;

    public TipsPopup()
    {
        // Building the popup moves the rotation on, so creating one that is never shown still uses
        // up a tip.
        tipData = TipManager.GetNextTip();
        Setup(Config.POPUP_WIDTH, 120);

        titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, tipData.title, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
        contentContainer.AddChild(titleLabel);
        titleLabel.y = height/2 - 14;

        // GetMessage is read once here, so a math tip keeps the same sum while this popup is open.
        messageLabel = new DualLabel(DZFonts.MEDIUM, tipData.GetMessage(), DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
        contentContainer.AddChild(messageLabel);
        messageLabel.y = 9;

        // Buttons!
        var buttonWidth = 62;
        var buttonHeight = 30;
        var buttonY = -height/2 + 22;



        // Next button
        nextButton = new SimpleButton("Next!", buttonWidth, buttonHeight, SimpleButtonColor.Cyan);
        contentContainer.AddChild(nextButton);
        nextButton.effectManager = Core.popupEffectManager;
        nextButton.y = buttonY;
        // Next builds a new popup, and that construction pulls the following tip.
        nextButton.SignalTap += (button) => Core.popupManager.CloseThenShowPopup(new TipsPopup());

        // Close button
        closeButton = new SimpleButton("Close", buttonWidth, buttonHeight, SimpleButtonColor.Orange);
        contentContainer.AddChild(closeButton);
        closeButton.effectManager = Core.popupEffectManager;
        closeButton.y = buttonY;
        closeButton.SignalTap += (button) => Core.popupManager.CloseCurrentPopup();


        // Button positions
        var spacerX = (width - buttonWidth - buttonWidth) / 6;
        var buttonX = spacerX + buttonWidth/2 - 2;
        closeButton.x = -buttonX;
        nextButton.x = buttonX;
    }

    public override void Disable()
    {
        base.Disable();
        // Only Next has its touch turned off when the popup is disabled.
        nextButton.button.isTouchable = false;
    }


    public override void HandleBlockerTap()
    {
        // A tap outside the popup runs the Close handler, if one is set.
        if(closeButton.SignalTap != null) closeButton.SignalTap.Invoke(closeButton);
    }
}
