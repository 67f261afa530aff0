/*
 * Shows a confirm popup for ending the current disco party early in exchange for Bux. It shows the
 * coins still to be earned and the Bux price, and it recomputes both on every update while it is
 * open. The price is the remaining time rounded up to whole Bux at a configured hourly rate.
 * Paying deducts the Bux, awards the remaining coins and drains the disco timer.
 */
using System;
using UnityEngine;

public class RushDiscoPopup : AlertPopup
{
    MultiDualLabel coinsLbl;
    int buxCost = 1;
    SimpleButton rushButton;
    FSliceSprite coinBorder;
    int curCoinsValue;

    public RushDiscoPopup() : base("End Disco Now?", string.Empty, 120, true)
    {
        // The base message is left empty here and replaced afterwards, so the text can be moved up
        // 8 units.
        messageLabel.text = "Rushing a disco party\nends the party immediately\nand will earn you";
        messageLabel.y += 8f;
        needsCoinsLabel = true;
        needsBuxLabel = true;
        
        long discoTicksLeft = Core.playerData.discoTimer.ticksLeft;
        // Dividing by 1e7 turns the timer's ticks into seconds.
        double discoSecondsLeft = discoTicksLeft/1e7;
        curCoinsValue =  Core.accountant.GetCoinsRemainingInDisco();
        
        var coinBorderHeight = 14;
        coinBorder = new FSliceSprite("UI/Rounded2", 100, coinBorderHeight, 4, 4, 4, 4);
        coinBorder.color = DZColors.POPUP_BROWN;
        coinBorder.y = messageLabel.y - 27f;
        coinBorder.alpha = 0.5f;
        contentContainer.AddChild(coinBorder);

        coinsLbl = new MultiDualLabel();
        coinsLbl.AddLabel(new DualLabel(DZFonts.MEDIUM_BOLD, "+" + curCoinsValue.ToString(), DZColors.COIN, DZColors.TEXT_SHADOW));
        coinsLbl.AddLabel(new DualLabel(DZFonts.MEDIUM_BOLD, DZFonts.SPACE_COIN, Color.white, DZColors.TEXT_SHADOW));
        coinsLbl.Align(0.5f);
        coinsLbl.y = messageLabel.y - 25;
        contentContainer.AddChild(coinsLbl);

        // The border is resized to the coin text plus 8 units of padding on each side. The update
        // handler repeats this whenever the number changes.
        coinBorder.width = coinsLbl.textWidth + 16;
        RXWatcher.Watch(coinsLbl);
        
        // The inherited OK button is removed and its handler cleared, so the Rush button below is
        // the only action added.
        okButton.RemoveFromContainer();
        okButton.SignalTap = null;


        // Buttons!
        var buttonWidth = 62;
        var buttonHeight = 30;
        var buttonY = -height/2 + 22;
        var spacerX = (width - buttonWidth - buttonWidth) / 6;
        var buttonX = spacerX + buttonWidth/2 - 2;



        // Rush Now
        double minutesPerBux = 60.0 / Config.RUSH_BUX_COST_PER_HOUR;
        // At a rate of 6 Bux per hour, minutesPerBux is 10, so 25 minutes left costs ceil(2.5) = 3
        // Bux. Any part of a block is charged as a whole Bux.
        buxCost = (int)System.Math.Ceiling(discoSecondsLeft / 60.0 / minutesPerBux);
        rushButton = new SimpleButton("Rush Now", buttonWidth, buttonHeight, SimpleButtonColor.Cyan);
        rushButton.AddSubLabel(new DualLabel(DZFonts.SMALL_BOLD, buxCost.ToString() + DZFonts.MULTIPLY_X_CHAR + DZFonts.BUX_CHAR, Color.white, DZColors.TEXT_SHADOW), 5, -3);

        contentContainer.AddChild(rushButton);
        rushButton.effectManager = Core.popupEffectManager;
        rushButton.y = buttonY;
        rushButton.x = buttonX;
        rushButton.canTapWhileDisabled = true;
        // In toddler mode the button is disabled but can still be tapped, and a tap then shows the
        // toddler-mode notice instead of buying.
        rushButton.isEnabled = !Core.settingsData.toddlerModeOn;
        rushButton.SignalTap += HandleBuyRush;
        rushButton.SignalDisabledTap += (b) => {
            DZUtils.ShowDisabledForToddler();
        };

        // HandleUpdate keeps the coin text, the border and the price in step with the running
        // timer for as long as the popup listens.
        ListenForUpdate(HandleUpdate);
    }

    void HandleUpdate()
    {
        long discoTicksLeft = Core.playerData.discoTimer.ticksLeft;
        double discoSecondsLeft = discoTicksLeft/1e7;
        curCoinsValue = Core.accountant.GetCoinsRemainingInDisco();

        coinsLbl.labels[0].text = "+" + curCoinsValue.ToString();
        coinsLbl.Align(0.5f);

        coinBorder.width = coinsLbl.textWidth + 16;

        // When no coins remain, the popup disables the button and closes itself. The cost is still
        // recomputed below on that same call.
        if(curCoinsValue <= 0)
        {
            rushButton.isEnabled = false;
            Core.popupManager.CloseCurrentPopup();
        }

        double minutesPerBux = 60.0 / Config.RUSH_BUX_COST_PER_HOUR;
        buxCost = (int)System.Math.Ceiling(discoSecondsLeft / 60.0 / minutesPerBux);
        rushButton.subLabel.text = buxCost.ToString() + DZFonts.MULTIPLY_X_CHAR + DZFonts.BUX_CHAR;
    }

    void HandleBuyRush(SimpleButton button)
    {
        // The price used is the one from the last update. Without enough Bux the player gets the
        // need-Bux prompt and nothing changes.
        if (Core.playerData.bux >= buxCost)
        {
            // The cost goes into the Bux reason tag, so a 3-Bux rush is recorded as "DiscoRush_3".
            Core.accountant.ModifyBux(-buxCost, "DiscoRush_" + buxCost);
            Core.accountant.ModifyCoins(curCoinsValue, "DiscoRush");
            Core.playerData.discoTimer.ticksLeft = 1;
            Core.popupManager.CloseCurrentPopup();
        } else {
            DZUtils.ShowNeedsBux();
        }
    }
}
