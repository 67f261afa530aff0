/*
 * Builds the footer under the helipad lot. It shows a "current destination" label, a button that
 * opens the region-select panel, and a button that pays for a rescue trip. HandleUpdate runs every
 * frame: it rewrites the label and the go button when the player's current region changes, and
 * drives tutorial blinking until the first explore tutorial is done.
 */
using UnityEngine;

public class HelipadLotFooter : Footer {

    public HelipadLotData lotData;

    private RegionData _region;
    
	private MultiDualLabel _regionMulti;
	private SimpleButton _changeButton;
    private SimpleButton _goButton;
    
    public HelipadLotFooter(HelipadLotData lotData) : base(lotData) {
        this.lotData = lotData;
        
        _regionMulti = new MultiDualLabel();
		_regionMulti.AddLabel(new DualLabel(DZFonts.SMALL, "CURRENT DESTINATION:  ", Color.white, Color.black.CloneWithNewAlpha(0.2f)));
		_regionMulti.AddLabel(new DualLabel(DZFonts.SMALL_BOLD, "NONE", Color.white, Color.black.CloneWithNewAlpha(0.2f)));
        _regionMulti.Align(0.5f);
        _regionMulti.y = 21f;
        AddChild(_regionMulti);
        
        _changeButton = new SimpleButton("AIRCRAFT\nHANGAR", 57f, 34f, SimpleButtonColor.Blue, false);
        AddChild(_changeButton);

        // The go button starts with the Farm theme colour. It is recoloured to the selected
        // region's theme once a region exists.
        _goButton = new SimpleButton(string.Empty, 93f, 34f, Core.animalPedia.GetRegionWithSlug("Farm").theme.simpleButtonColor, false);
        _goButton.AddSubLabel(new DualLabel(DZFonts.SMALL_BOLD, string.Empty, DZColors.LIGHT_YELLOW, DZColors.TEXT_SHADOW), 4, -3); 
        AddChild(_goButton);
        _goButton.SetEnableCheck(() => {
            // The check also sets canTapWhileDisabled. With a region selected but too few coins, a
            // tap shows the needs-coins prompt. With no region, a disabled tap does nothing.
            _goButton.canTapWhileDisabled = _region != null;
            return _region != null && Core.playerData.coins >= _region.GetExploreCost();
        });
		_goButton.SignalTap += (SimpleButton b) => {
            // This only runs when the button is enabled, which requires a non-null _region.
            _region.PurchaseRescueTrip();
            Core.sectionManager.ShowSection(SectionType.Explore, _region, 1f);
            // The aircraft belongs to the helipad lot, so it is looked up through the zoo section
            // and may be absent.
            HelipadLot helipadLot = ZooSection.instance.GetHelipadLot();
            if (helipadLot != null) {
                helipadLot.FlyAircraftUp();
            }
        };
        _goButton.SignalDisabledTap += (SimpleButton b) => {
			DZUtils.ShowNeedsCoins();
        };  
        
        _changeButton.x = -47;
        _goButton.x = 29f;
        _goButton.y = _changeButton.y = -3;
        
		_changeButton.SignalTap += (SimpleButton b) => {
            Core.panelManager.ShowPanel(PanelType.RegionSelect);
        };
        
        ListenForUpdate(HandleUpdate);

        HandleUpdate();
    }
    
	private void HandleUpdate() {
        // The labels and button are rewritten only when the region reference changes, not every
        // frame.
        if (_region != Core.playerData.currentRegion) {
            _region = Core.playerData.currentRegion;

            if (_region != null) {            
                // Label 1 holds the region name and label 0 the prefix. Align is called again
                // because the text width changed.
                _regionMulti.labels[1].text = _region.title.ToUpper();
                _regionMulti.labels[0].mainLabel.color = _region.theme.lightTextColor;
                _regionMulti.labels[1].mainLabel.color = _region.theme.whiteTextColor;
                _regionMulti.Align(0.5f);
                _goButton.button.SetElements(_region.theme.simpleButtonColor.path, _region.theme.simpleButtonColor.path);
                _goButton.mainLabel.text = "START RESCUE!";
                // The sub-label shows the explore cost with thousands separators, followed by a
                // coin glyph.
                _goButton.subLabel.text = DZUtils.Commafy(_region.GetExploreCost().ToString()) + DZFonts.SPACE_COIN;
            }
        }
        
        // Until the first explore tutorial is done, exactly one button blinks: "change" while no
        // region is picked, "go" once one is.
        if (!Core.tutor.HasDoneFirstExploreTutorial()) {
            if (_region == null) {
                _changeButton.shouldBlink = true;
                _goButton.shouldBlink = false;
            }
            else {
                _changeButton.shouldBlink = false;
                _goButton.shouldBlink = true;
            }
        }
    }

    public override void Destroy() {}

}
