/*
 * Lists one button per region, stacked from the top, each showing a newspaper icon, a diamond or
 * review score, and the newspaper title. Tapping a button opens that region's review popup. A
 * region scored F is shown disabled and explains on tap why it has no review yet. After the stack
 * is built, its height against the panel height decides how far the panel scrolls.
 */
using System.Collections.Generic;
using UnityEngine;

public class PaperSelectPanel : Panel
{
    public PaperSelectPanel() : base(PanelType.PaperSelect)
    {
        Setup(Config.PANEL_WIDTH + 10, Futile.screen.height - Config.NAVBAR_HEIGHT);
        
        if(SharingManager.SharingEnabled)
        {
            this.shouldShowShare = true;
        }
       
        DualLabel titleLbl = new DualLabel(DZFonts.MEDIUM_BOLD, "Read a Review!");
        contentContainer.AddChild(titleLbl);
        titleLbl.y = -15;

        SetupPapers();
    }

    public void SetupPapers()
    {
        List<RegionData> regions = Core.animalPedia.regions;
        // Capped at 150, but always at least 7 inside each panel edge.
        float w = Mathf.Min(150, width - 14);
        float h = 27;
        float gap = -1;
        float topY = -26;

        int diamondFreedCount = TrophyType.Diamond.animalCount;
        int count = regions.Count;
        // A gap of -1 makes neighbours overlap by one unit; 5 regions give 5*27 + 4*(-1) = 131.
        float stackH = count * h + (count - 1) * gap;

        for (int i = 0; i < count; i++) {
            RegionData region = regions[i];
            SimpleButton newsBtn = new SimpleButton(string.Empty, w, h, region.theme.simpleButtonColor);
            newsBtn.x = 0;
            // The first centre is -26 - 13.5 = -39.5, and each following one is 26 lower.
            newsBtn.y = topY - h / 2 - i * (h + gap);
            newsBtn.effectManager = Core.popupEffectManager;
            contentContainer.AddChild(newsBtn);

            FSprite paperIcon = new FSprite("Newspapers/tiny");
            newsBtn.AddChild(paperIcon);
            paperIcon.anchorX = 0;
            paperIcon.x = -w / 2 + 6;
            paperIcon.y = 1;

            // A diamond requires every animal in the region to be freed at least the Diamond
            // trophy's animalCount times, so a region with no animals counts as diamond.
            bool isDiamond = true;
            List<AnimalData> animalDatas = region.animalDatas;
            for (int j = 0; j < animalDatas.Count; j++) {
                if (animalDatas[j].GetFreedCount() < diamondFreedCount) {
                    isDiamond = false;
                    break;
                }
            }

            ReviewScore reviewScore = Core.paperboy.GetReviewScoreForRegion(region);
            if (isDiamond)
            {
                FSprite diamond = new FSprite("Newspapers/diamond");
                newsBtn.AddChild(diamond);
                diamond.x = paperIcon.x + (paperIcon.width * 0.5f);
                diamond.y = paperIcon.y;
            } else {
                DualLabel scoreLabel = new DualLabel(DZFonts.MEDIUM_BOLD, reviewScore.scoreStr, region.theme.bgColor, new Color(1,1,1,0.5f));
                newsBtn.AddChild(scoreLabel);
                scoreLabel.x = paperIcon.x + paperIcon.width * 0.5f + 1;
                scoreLabel.y = paperIcon.y + 1  + 0.5f;
            }

            newsBtn.mainLabel.SetAnchor(0, 0.5f);
            newsBtn.mainLabel.x = paperIcon.x + paperIcon.width + 5;
            newsBtn.mainLabel.text = region.newspaperTitle;
            newsBtn.canTapWhileDisabled = true;

            // An F-scored button still gets the review tap handler below, but while disabled its
            // taps reach only the alert handler.
            if (reviewScore == ReviewScore.F) {
                newsBtn.isEnabled = false;
                newsBtn.SignalDisabledTap += delegate (SimpleButton b) {
                    AlertPopup alert = new AlertPopup("No Review Yet", region.newspaperAuthor + " says " + region.newspaperAuthPronoun + "\nwon't review your zoo\nuntil you rescue some\n" + region.title + " animals.", 110, false);
                    Core.popupManager.ShowPopup(alert);
                };
            }
            newsBtn.SignalTap += delegate (SimpleButton b) {
                PaperReviewPopup reviewPopup = new PaperReviewPopup(region, reviewScore, isDiamond);
                Core.popupManager.ShowPopup(reviewPopup);
            };
        }
        // 32 is added for the title area; 131 + 32 = 163 in a 200-high panel gives -37, which
        // EnableScrolling ignores.
        float contentHeight = stackH + 32;
        float scrollAmount = contentHeight - height;
        EnableScrolling(scrollAmount);
    }
    
    /// <summary>
    /// Sharing is blocked in toddler mode, as the options panel's locked buttons are.
    /// </summary>
    public override void DoShare()
    {
        if (Core.settingsData.toddlerModeOn) {
            DZUtils.ShowDisabledForToddler();
        } else {
            SharingManager.Share("discozoo", "Check out my Disco Zoo review scores!", null);
        }
    }
}
