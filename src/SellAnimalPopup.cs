/*
 * Shows a zoo's offer to buy some animals from one pen, built from a sell incident that supplies
 * the pen, the count and the coin price. The player either accepts with Sell or declines with
 * Nope, and both choices close the popup and end the incident. Only Sell also pays the coins,
 * records the stat, takes the animals out of the pen and refreshes the zoo view if one exists.
 * Tapping outside the popup does nothing, so one of the two buttons has to be used.
 */
using System;
using UnityEngine;

public class SellAnimalPopup : Popup
{
    public DualLabel titleLabel;
    public DualLabel messageLabel;
    public SimpleButton sellButton;
    public SimpleButton cancelButton;

    public SellAnimalIncident incident;

    public SellAnimalPopup(SellAnimalIncident incident)
    {
        popupBGElementName = "UI/PopupBG_Green";
        Setup(Config.POPUP_WIDTH + 14, 140);

        var zooName = RXRandom.GetRandomString("Metro Zoo", "City Zoo", "Freedom Zoo", "Fancy Zoo", "Animal Land", "Animal World");
        var animalData = incident.penData.animalData;
        var plural = animalData.titlePlural;
        // The button uses the singular title only when exactly one animal is sold, while the
        // message always uses the plural.
        var soldTitle = incident.sellCount == 1 ? animalData.title : animalData.titlePlural;
        var numStr = DZUtils.GetNameForInt(incident.sellCount);
        string message = "Good news! "+ zooName+" would\nlike to buy " +numStr.ToUpper()+ " of your\n"+plural.ToUpper()+" for "+DZUtils.Commafy(incident.coins.ToString())+" coins.";
        message += "\n\n(you have " + incident.penData.count + " " + animalData.titlePlural.ToLower() + ")";
        var title = "Animal purchase offer";

        titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, title, DZColors.POPUP_GREEN, DZColors.NO_SHADOW);
        contentContainer.AddChild(titleLabel);
        titleLabel.y = height/2 - 14;

        messageLabel = new DualLabel(DZFonts.MEDIUM, message, DZColors.POPUP_GREEN, DZColors.NO_SHADOW);
        contentContainer.AddChild(messageLabel);
        messageLabel.y = 9;

        // Buttons!
        var buttonWidth = 70;
        var buttonHeight = 30;
        var buttonY = -height/2 + 22;



        // Sell button
        sellButton = new SimpleButton("Sell " + soldTitle, buttonWidth, buttonHeight, SimpleButtonColor.Green);
        contentContainer.AddChild(sellButton);
        sellButton.effectManager = Core.popupEffectManager;
        sellButton.y = buttonY;
        // This handler is added before the payment handler further down, so closing and ending the
        // incident run first on a Sell tap.
        sellButton.SignalTap += (button) =>
        {
            manager.CloseCurrentPopup();
            incident.End();
        };

        // Cancel button
        cancelButton = new SimpleButton("Nope", buttonWidth, buttonHeight, SimpleButtonColor.Red);
        contentContainer.AddChild(cancelButton);
        cancelButton.effectManager = Core.popupEffectManager;
        cancelButton.y = buttonY;
        cancelButton.SignalTap += (button) =>
        {
            manager.CloseCurrentPopup();
            incident.End();
        };


        // Button positions
        var spacerX = (width - buttonWidth - buttonWidth) / 6;
        var buttonX = spacerX + buttonWidth/2 - 2;
        var sizeExtra = 30;
        // Sell gets 30 units taken from Nope, and both buttons shift 15 to the left. That keeps
        // the outer edges and the 2*buttonX - 70 gap between the buttons exactly where equal
        // 70-wide buttons would have put them.
        sellButton.width += sizeExtra;
        cancelButton.width -= sizeExtra;
        cancelButton.x = -buttonX - sizeExtra/2;
        sellButton.x = buttonX - (sizeExtra)/2;

        sellButton.AddSubLabel(new DualLabel(DZFonts.SMALL_BOLD, "+" + DZUtils.Commafy(incident.coins.ToString()) + DZFonts.SPACE_COIN, DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW), 4f, -3);

        // This second Sell handler applies the sale. It pays incident.coins, records sellCount as
        // a stat, removes sellCount animals from the pen and refreshes ZooSection only when an
        // instance exists.
        sellButton.SignalTap += (b) => {
            Core.accountant.ModifyCoins(incident.coins, "SellAnimal");
            Core.statsData.ModifyStat("SellAnimal", incident.sellCount);

            Core.zooData.RemoveAnimalFromPen(incident.penData, incident.sellCount);
            if (ZooSection.instance != null)
            {
                ZooSection.instance.Refresh();
            }
            FXPlayer.SellAnimal_Complete();
        };
    }


    /// <summary>
    /// This override is empty, so tapping outside the popup does not dismiss the offer.
    /// </summary>
    public override void HandleBlockerTap()
    {
        // Do nothing
    }

    public override void Disable()
    {
        base.Disable();
        // Both buttons stop taking touches once the popup is disabled.
        cancelButton.button.isTouchable = false;
        sellButton.button.isTouchable = false;
    }
}
