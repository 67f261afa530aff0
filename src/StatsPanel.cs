/*
 * Builds a stats panel with zoo-wide totals, a tier progress bar and a grid of per-region animal
 * counts, each group on its own bordered box. Two labels are kept in fields and refreshed each
 * frame by HandleUpdate. The AddHeader and AddStat overloads fill in default fonts and colours,
 * add the label to contentContainer and return it so callers can keep or adjust it. DoShare builds
 * a share message from the same zoo count and coin rate.
 */
using System;
using UnityEngine;

public class StatsPanel : Panel
{    
    /// <summary>
    /// A shared colour for every header label and for the region heading.
    /// </summary>
    public static Color HeaderColor = RXColor.GetColorFromHex(0xCFB897);
    
    public int prevTotalCoins;
    public DualLabel totalCoinsLbl;
    public DualLabel coinsPerMinLbl;
    public FSprite lbIcon;

    public StatsPanel() : base(PanelType.Stats)
    {
        Setup(Config.PANEL_WIDTH + 10, Config.PANEL_HEIGHT);
        
        if(SharingManager.SharingEnabled)
        {
            this.shouldShowShare = true;
        }

        DualLabel titleLbl = new DualLabel(DZFonts.MEDIUM_BOLD, "Disco Zoo Stats");
        contentContainer.AddChild(titleLbl);
        titleLbl.y = -11;

        // Three columns at x -39, -4 and 35, with headers at y -27 and values at -36; the coin
        // total goes on a second row at -49 and -58.
        float topY = -27;
        float midY = -36;
        float botY = -49;
        float leftX = 39;
        float midX = 4;
        float rightX = 35;
        
        // The top box spans y -22 to -68, and the bar box starts at -72.
        AddBorderBox(0, -22, Config.PANEL_WIDTH - 20, 46);

        AddHeader(-leftX, topY, "ANIMALS");
        int animalCount = Core.zooData.GetZooAnimalCount();
        AddStat(-leftX, midY, DZUtils.Commafy(animalCount.ToString()));

        AddHeader(-midX, topY, "FREED");
        int freedCount = Core.zooData.GetZooFreedCount();
        AddStat(-midX, midY, DZUtils.Commafy(freedCount.ToString()), DZColors.TEXT_FREED_GREEN, DZColors.TEXT_SHADOW);

        AddHeader(rightX, topY, "COINS/MIN");
        double coinsPerMin = Core.accountant.GetTotalCoinsPerMinute();
        coinsPerMinLbl = AddStat(rightX, midY, coinsPerMin.ToString("0.0") + DZFonts.SPACE_COIN, DZColors.TEXT_COIN_YELLOW_LIGHT, DZColors.TEXT_SHADOW);
        
        AddHeader(0, botY, "TOTAL COINS EARNED");
        // Cached so that HandleUpdate can tell when the total has changed.
        prevTotalCoins = Core.statsData.totalCoinsEarned;
        totalCoinsLbl = AddStat(0, botY - 9, DZUtils.Commafy(prevTotalCoins.ToString()) + DZFonts.SPACE_COIN, DZColors.TEXT_COIN_YELLOW_LIGHT, DZColors.TEXT_SHADOW);
               
        float barH = 30;
        float barGap = barH + 4;

        AddBorderBox(0, -72, Config.PANEL_WIDTH - 20, barH);
        TierProgressBar tierProgressBar = new TierProgressBar();
        contentContainer.AddChild(tierProgressBar);
        // The bar is centred at -86, inside its box from -72 to -102.
        tierProgressBar.SetPosition(0, -71 - barH / 2);

        // The region box starts at -72 - 34 = -106 and is 96 high.
        AddBorderBox(0, -72 - barGap, Config.PANEL_WIDTH - 20, 96);

        // The first grid row's headers sit at -88 - 34 = -122, with the heading 10 above at -112.
        float regionRowY = -88 - barGap;
        DualLabel regionsLbl = new DualLabel(DZFonts.SMALL_BOLD, "Animals Per Region");
        regionsLbl.SetPosition(0, regionRowY + 10);
        regionsLbl.mainLabel.color = HeaderColor;
        contentContainer.AddChild(regionsLbl);

        float xGap = 37;
        float yGap = 27;
        // A 3x3 grid at index j*3 + i, so regions past the ninth are never shown. x starts at -37
        // and moves 37 right only when a region is placed, and each row is 27 lower.
        for (int j = 0; j < 3; j++) {
            float x = -xGap;
            for (int i = 0; i < 3; i++) {
                int index = j * 3 + i;
                if (index < Core.animalPedia.regions.Count) {
                    RegionData region = Core.animalPedia.regions[index];

                    AddHeader(x, regionRowY, region.title, DZFonts.SMALL_NARROW);
                    int animalRegionCount = Core.zooData.GetAnimalCountForRegion(region);
                    AddStat(x, regionRowY - 9, animalRegionCount.ToString());
                    int freedRegionCount = Core.zooData.GetFreedCountForRegion(region);
                    // A smaller, 0.6-alpha freed line is added 8 below the count, only when
                    // something in the region has been freed.
                    if (freedRegionCount > 0) {
                        DualLabel freedRegionLbl = AddStat(x, regionRowY - 9 - 8, freedRegionCount.ToString(), DZFonts.SMALL_NARROW, DZColors.TEXT_FREED_GREEN, DZColors.TEXT_SHADOW);
                        freedRegionLbl.alpha = 0.6F;
                    }

                    x += xGap;
                }
            }
            regionRowY -= yGap;
        }
        ListenForUpdate(HandleUpdate);
    }

    public void HandleUpdate()
    {
        int totalCoins = Core.statsData.totalCoinsEarned;
        // Only an increase rewrites the label; a lower value leaves the last shown total in place.
        if (totalCoins > prevTotalCoins) {
            totalCoinsLbl.text = DZUtils.Commafy(totalCoins.ToString()) + DZFonts.SPACE_COIN;
            prevTotalCoins = totalCoins;
        }
        // The rate is read and reformatted with one decimal on every frame, unlike the total.
        double coinsPerMin = Core.accountant.GetTotalCoinsPerMinute();
        coinsPerMinLbl.text = coinsPerMin.ToString("0.0") + DZFonts.SPACE_COIN;
    }

    public void AddBorderBox(float boxX, float boxY, float boxW, float boxH)
    {
        FSliceSprite box = new FSliceSprite("UI/Rounded2_InnerShadow", boxW, boxH, 4, 4, 4, 4);
        box.color = DZColors.POPUP_BROWN.CloneWithNewAlpha(0.4F);        
        box.SetAnchor(0.5F, 1);
        box.SetPosition(boxX, boxY);
        contentContainer.AddChild(box);
    }
    
    /// <summary>
    /// Headers default to the small narrow font.
    /// </summary>
    public DualLabel AddHeader(float hdrX, float hdrY, string hdrStr)
    {
        return AddHeader(hdrX, hdrY, hdrStr, DZFonts.SMALL_NARROW);
    }
    
    public DualLabel AddHeader(float hdrX, float hdrY, string hdrStr, string font)
    {
        DualLabel header = new DualLabel(font, hdrStr, HeaderColor, DZColors.TEXT_SHADOW);
        header.SetPosition(hdrX, hdrY);
        contentContainer.AddChild(header);
        return header;
    }
    
    /// <summary>
    /// Stats default to the medium bold font in white with the standard text shadow.
    /// </summary>
    public DualLabel AddStat(float statX, float statY, string statStr)
    {
        return AddStat(statX, statY, statStr, DZFonts.MEDIUM_BOLD, Color.white, DZColors.TEXT_SHADOW);
    }
    
    public DualLabel AddStat(float statX, float statY, string statStr, Color textColor, Color shadowColor)
    {
        return AddStat(statX, statY, statStr, DZFonts.MEDIUM_BOLD, textColor, shadowColor);
    }
    
    public DualLabel AddStat(float statX, float statY, string statStr, string font, Color textColor, Color shadowColor)
    {
        DualLabel statLabel = new DualLabel(font, statStr, textColor, shadowColor);
        statLabel.SetPosition(statX, statY);
        contentContainer.AddChild(statLabel);
        return statLabel;
    }    
    
    public override void Disable()
    {
        base.Disable();
    }
    
    public override void DoShare()
    {
        if (Core.settingsData.toddlerModeOn) {
            DZUtils.ShowDisabledForToddler();
        } else {
            int animalCount = Core.zooData.GetZooAnimalCount();
            double coinsPerMin = Core.accountant.GetTotalCoinsPerMinute();
            // The rate uses the same one-decimal format as the on-screen label.
            SharingManager.Share("discozoo", "My Disco Zoo has " + animalCount + " animals and earns " + coinsPerMin.ToString("0.0") + " coins per minute!", null);
        }
    }
}
