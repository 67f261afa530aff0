/*
 * Lists each region as a main button with a square info button beside it. Regions are walked in
 * order. Unlocked regions show their explore cost and select that region on tap. The first locked
 * region offers its aircraft for purchase, or "[COMING SOON]" if it has none, and gets a highlight
 * overlay. Every region after it is disabled and shows only its title. Info buttons open the
 * region info popup even when disabled, and the panel finally enables scrolling by the stack
 * height.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegionSelectPanel : Panel
{
    public RegionSelectPanel() : base(PanelType.RegionSelect)
    {
        Setup(Config.PANEL_WIDTH + 10, Futile.screen.height - Config.NAVBAR_HEIGHT);
        
        DualLabel titleLbl = new DualLabel(DZFonts.MEDIUM_BOLD, "Choose rescue aircraft!");
        contentContainer.AddChild(titleLbl);
        titleLbl.y = -15;

        FXPlayer.OpenHangar();
        
        SetupRegions();
    }
    
    private void SetupRegions()
    {
        List<RegionData> regions = Core.animalPedia.regions;
        float w = Mathf.Min(150, width - 14);
        float h = 27;
        float btnW = h; // That way width of info btn is equal to height of centre btn
        float gap = -1;
        float infoGap = -1;
        float topY = -26;
        // The main button gives up one info column less the overlap; at width 150 it becomes 150 -
        // (27 - 1) = 124.
        w -= btnW + infoGap;
        
        int count = regions.Count;
        float stackH = count * h + (count - 1) * gap;

		// Once set, later regions skip the unlock check and fall into the disabled title-only
		// branch.
		bool foundFirstLocked = false;
		for (int i = 0; i < regions.Count; i++) {
            RegionData region = regions[i];
            SimpleButton btn = new SimpleButton(string.Empty, w, h, region.theme.simpleButtonColor);
            // Shifted right by half the info column, 13 units, so the pair is centred together.
            btn.x = (btnW + infoGap) / 2;
            btn.y = topY - h / 2 - i * (h + gap);
            btn.effectManager = Core.popupEffectManager;
            contentContainer.AddChild(btn);
            bool isFirstLocked = false;
            if (foundFirstLocked) {
                btn.mainLabel.text = region.title + string.Empty;
                btn.isEnabled = false;
            } else {
                DualLabel costLbl = new DualLabel(DZFonts.SMALL, string.Empty, Color.white, DZColors.TEXT_SHADOW);
                btn.AddChild(costLbl);
                costLbl.y = -3;
                btn.mainLabel.y = 7;
                costLbl.alpha = 0.9F;
                
                // Only regions up to the first locked one reach this check.
                if (!region.HasBeenUnlocked()) {
                    isFirstLocked = true;
                    foundFirstLocked = true;
                }
                
                if (isFirstLocked) {
                    // A region with no aircraft gets no tap handler, and its cost label stays
                    // empty.
                    if (region.aircraft == null) {
                        btn.mainLabel.text = "[COMING SOON]";
                    } else {
                        btn.mainLabel.text = "Buy " + region.aircraft.title;
                        btn.mainLabel.mainLabel.color = DZColors.LIGHT_YELLOW;                    
                        costLbl.text = "(UNLOCKS " + region.title + ")";
                        costLbl.mainLabel.color = DZColors.LIGHT_YELLOW;
                        btn.SignalTap += delegate(SimpleButton b) {
                            // The "Farm" slug gets the balloon popup and every other region the
                            // standard aircraft popup. Both paths close the open panels after
                            // showing it.
                            if (region.slug == "Farm") {
                                AircraftBalloonPopup airPop = new AircraftBalloonPopup(region);
                                Core.popupManager.ShowPopup(airPop);
                                Core.panelManager.CloseOpenPanels();
                            } else {
                                AircraftPopup airPop = new AircraftPopup(region);
                                Core.popupManager.ShowPopup(airPop);
                                Core.panelManager.CloseOpenPanels();
                            }
                        };
                    }
                } else {
                    btn.mainLabel.text = region.title;
                    // The cost is commafied and followed by the coin glyph, for example 1,500 then
                    // the coin glyph and " per rescue".
                    costLbl.text = "(" + DZUtils.Commafy(region.GetExploreCost().ToString()) + DZFonts.SPACE_COIN + " per rescue)";
                    costLbl.mainLabel.color = DZColors.LIGHT_YELLOW;
                    btn.SignalTap += delegate(SimpleButton b) {
                        Core.playerData.currentRegion = region;
                        Core.panelManager.CloseOpenPanels();
                    };
                }
                
            }

            SimpleButton infoBtn = new SimpleButton(string.Empty, btnW, h, region.theme.simpleButtonColor);
            FSprite infoIcon = new FSprite("UI/Toast/ToastIcon_Info");
            infoIcon.SetPosition(0.25f, 0.50f);
            infoBtn.AddChild(infoIcon);
            contentContainer.AddChild(infoBtn);
            infoBtn.effectManager = Core.popupEffectManager;
            // The info button is disabled for the first locked region and otherwise follows the
            // main button, so it is also disabled for every region after it.
            infoBtn.isEnabled = isFirstLocked ? false : btn.isEnabled;
            infoBtn.canTapWhileDisabled = true;
            infoIcon.alpha = infoBtn.isEnabled ? 1.0F : 0.8F;
            infoBtn.SignalTap += delegate(SimpleButton b) {
                RegionInfoPopup infoPopup = new RegionInfoPopup(region);
                infoPopup.needsCoinsLabel = true;
                Core.popupManager.ShowPopup(infoPopup);
            };
            // Disabled taps reuse the same handler, so the info popup opens either way; only the
            // icon dims, to 0.8 alpha.
            infoBtn.SignalDisabledTap += infoBtn.SignalTap;

            infoBtn.y = btn.y;
            // Sits to the left of the main button, overlapping it by one unit as infoGap is -1.
            infoBtn.x = btn.x - btn.width / 2 - infoGap - btnW / 2;
            
            if (isFirstLocked) {
                // The highlight matches the main button's size and position, marking the next
                // region to unlock.
                FSliceSprite select = new FSliceSprite("UI/ButtonSelection", w, h, 12, 12, 12, 12);
                select.SetPosition(btn.GetPosition());
                contentContainer.AddChild(select);
                select.alpha = 0.5F;
                select.color = new Color(1, 1, 0.5F);
            }
        }
        // Same as the paper panel: nothing scrolls unless the stack plus 32 for the title is
        // taller than the panel.
        float contentHeight = stackH + 32;
        float scrollAmount = contentHeight - height;
        EnableScrolling(scrollAmount);
    }

    public override void Disable()
    {
        base.Disable();
    }
}
