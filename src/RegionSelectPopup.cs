/*
 * Builds the hangar popup that lists every region from the animal encyclopedia as one row, each
 * row being a wide select button with a small info button to its left. Regions are walked in list
 * order: unlocked ones let the player pick them as the current rescue region, and the first locked
 * one becomes a highlighted offer to buy its aircraft. Every region after that first locked one is
 * shown disabled. The buy, cancel and info paths all leave through the popup manager and later
 * come back by building a fresh instance of this popup.
 */
using UnityEngine;

public class RegionSelectPopup : Popup
{
    public DualLabel titleLabel;
    public SimpleButton closeButton;

    public RegionSelectPopup()
    {
        // The popup is ten units wider than the standard width. The title and the rows below are
        // placed downward from height/2.
        Setup(Config.POPUP_WIDTH + 10, 214f);

        titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "Choose a rescue aircraft!", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
        contentContainer.AddChild(titleLabel);
        titleLabel.y = height/2 - 11;
        needsCoinsLabel = true;

        closeButton = new SimpleButton("Close", 50, 24, SimpleButtonColor.Orange, false);
        // Subtracting the popup's own y puts the button at a fixed screen spot, 26 in from the
        // left edge and 13 up from the bottom, wherever the popup sits.
        closeButton.SetPosition(-Config.HALF_WIDTH + 26, -Config.HALF_HEIGHT + 13 - y);
        contentContainer.AddChild(closeButton);
        closeButton.SignalTap += (b) => {
            // Touch is turned off before closing, so the button takes no more taps while the popup
            // closes.
            closeButton.button.isTouchable = false;
            Core.popupManager.CloseCurrentPopup();
        };

        // This plays on every construction, and that includes each rebuild made by the buy-cancel
        // and info-OK handlers.
        FXPlayer.OpenHangar();

        SetupRegions();
    }

    public override void Show(float delay)
    {
        base.Show(delay);

        // The close button starts at zero scale and grows back to full size 0.1s after the popup's
        // own delay, using a back-out ease.
        closeButton.scale = 0;
        Go.to(closeButton, 0.3f, new TweenConfig().scaleXY(1).setDelay(delay + 0.1f).backOut());
    }

    void SetupRegions()
    {
        var regions = Core.animalPedia.regions;
        // The info button takes its width out of the row. For example, a 164-wide popup gives
        // min(150, 150) = 150, less 27 + (-1) = 26, which leaves a 124-wide select button.
        float btnWidth = Mathf.Min(150f, width - 14f);
        float btnHeight = 27;
        float infoBtnWidth = btnHeight;
        float infoSpacing = -1f;
        float rowSpacing = -1f;
        // A spacing of -1 makes neighbouring rows and the info/select pair overlap by one unit
        // instead of leaving a gap.
        btnWidth -= infoBtnWidth + infoSpacing;

        float curY = height/2 - 24;

        bool anyLockedSoFar = false;
        for(int i = 0; i < regions.Count; i++)
        {
            var region = regions[i];

            // Region Selection button
            var selectButton = new SimpleButton(string.Empty, btnWidth, btnHeight, region.theme.simpleButtonColor);
            // The select button is shifted right by half of the space taken by the info button,
            // which is 13 here, so the pair stays centred as a whole.
            selectButton.x = (infoBtnWidth + infoSpacing)/2;
            // Each row steps down by btnHeight + rowSpacing = 26. Row i's centre is therefore curY
            // - 13.5 - 26*i.
            selectButton.y = curY - btnHeight/2 - i*(btnHeight + rowSpacing);
            selectButton.effectManager = Core.popupEffectManager;
            contentContainer.AddChild(selectButton);

            bool needsToBeUnlocked = false;
            // Once any earlier region is locked, this row shows only the title and is disabled. It
            // gets no sub-label and no tap handler.
            if(anyLockedSoFar)
            {
                selectButton.mainLabel.text = region.title;
                selectButton.isEnabled = false;
            }
            else
            {
                var selectSubLbl = new DualLabel(DZFonts.SMALL, string.Empty, Color.white, DZColors.TEXT_SHADOW);
                selectButton.AddChild(selectSubLbl);
                selectSubLbl.y = -3;
                
                selectButton.mainLabel.y = 7;
                selectSubLbl.alpha = 0.9f;

                // The first region that has not been unlocked sets both flags. The flag checked
                // above then blocks every row after it.
                if(region.HasBeenUnlocked() == false)
                {
                    needsToBeUnlocked = true;
                    anyLockedSoFar = true;
                }

                if(needsToBeUnlocked)
                {
                    // A locked region without an aircraft shows a placeholder and gets no tap
                    // handler, so tapping it does nothing.
                    if(region.aircraft == null)
                    {
                        selectButton.mainLabel.text = "[COMING SOON]";
                    }
                    else
                    {
                        selectButton.mainLabel.text = "Buy " + region.aircraft.title;
                        selectButton.mainLabel.mainLabel.color = DZColors.LIGHT_YELLOW;
                        selectSubLbl.text = "(UNLOCKS " + region.title + ")";
                        selectSubLbl.mainLabel.color = DZColors.LIGHT_YELLOW;
                        selectButton.SignalTap += (b) => {
                            // The region with slug "Farm" opens the balloon aircraft popup, and
                            // every other region opens the general aircraft popup.
                            if(region.slug == "Farm")
                            {
                                var aircraftPopup = new AircraftBalloonPopup(region);
                                // Plain assignment replaces any cancel handlers already on the
                                // aircraft popup, so cancelling reopens a new region list instead.
                                aircraftPopup.cancelButton.SignalTap = (button) => {
                                    Core.popupManager.CloseThenShowPopup(new RegionSelectPopup());
                                };
                                Core.popupManager.CloseThenShowPopup(aircraftPopup);
                            }
                            else
                            {
                                var aircraftPopup = new AircraftPopup(region);
                                aircraftPopup.cancelButton.SignalTap = (button) => {
                                    Core.popupManager.CloseThenShowPopup(new RegionSelectPopup());
                                };
                                Core.popupManager.CloseThenShowPopup(aircraftPopup);
                            }
                        };
                    }
                }
                else
                {
                    selectButton.mainLabel.text = region.title;
                    selectSubLbl.text = "(" + DZUtils.Commafy(region.GetExploreCost().ToString()) + DZFonts.SPACE_COIN + " per rescue)";
                    selectSubLbl.mainLabel.color = DZColors.LIGHT_YELLOW;
                    // Picking an unlocked region only stores it as the player's current region and
                    // closes the list.
                    selectButton.SignalTap += (b) => {
                        Core.playerData.currentRegion = region;
                        Core.popupManager.CloseCurrentPopup();
                    };
                }
                
            }

            // Info button
            var infoButton = new SimpleButton(string.Empty, infoBtnWidth, btnHeight, region.theme.simpleButtonColor, true);
            var infoIcon = new FSprite("UI/Toast/ToastIcon_Info");
            infoIcon.SetPosition(0.25f, 0.5f);
            infoButton.AddChild(infoIcon);
            contentContainer.AddChild(infoButton);
            infoButton.effectManager = Core.popupEffectManager;
            // The info button is disabled for the buy row and for every row after it. Because it
            // can still be tapped while disabled, it stays usable and only looks dimmer, with its
            // icon at 0.8 alpha.
            infoButton.isEnabled = needsToBeUnlocked ? false : selectButton.isEnabled;
            infoButton.canTapWhileDisabled = true;
            infoIcon.alpha = infoButton.isEnabled ? 1 : 0.8f;
            infoButton.SignalTap += (b) =>
            {
                RegionInfoPopup regionInfoPopup = new RegionInfoPopup(region);
                regionInfoPopup.needsCoinsLabel = true;
                regionInfoPopup.okButton.SignalTap = (button) => {
                    Core.popupManager.CloseThenShowPopup(new RegionSelectPopup());
                };
                Core.popupManager.CloseThenShowPopup(regionInfoPopup);
            };
            // The tap handler is copied into the disabled-tap signal at this moment, so a disabled
            // tap opens the same info popup. Handlers added to SignalTap after this line would not
            // be copied.
            infoButton.SignalDisabledTap += infoButton.SignalTap;

            // Info button position
            infoButton.y = selectButton.y;
            // With the example numbers, 13 - 124/2 + 1 - 13.5 = -61.5. That puts the info button's
            // right edge at -48, one unit over the select button's left edge at -49.
            infoButton.x = selectButton.x - selectButton.width/2 - infoSpacing - infoBtnWidth/2;

            // The buy row gets a half-transparent yellow slice sprite laid over it at the same
            // position and size.
            if(needsToBeUnlocked)
            {
                var sprite = new FSliceSprite("UI/ButtonSelection", btnWidth, btnHeight, 12, 12, 12, 12);
                sprite.SetPosition(selectButton.GetPosition());
                contentContainer.AddChild(sprite);
                sprite.alpha = 0.5f;
                sprite.color = new Color(1f, 1f, 0.5f);
            }
        }
    }

    public override void HandleBlockerTap()
    {
        Core.popupManager.CloseCurrentPopup();
    }

    public override void Disable()
    {
        // The content container is detached before the base disable runs.
        contentContainer.RemoveFromContainer();
        base.Disable();
    }
}
