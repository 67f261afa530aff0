/*
 * Builds the minimap panel. It has a background, three shortcut buttons that jump to the office,
 * helipad and entrance lots, and a scrolling strip of plots below them.
 */
using UnityEngine;

public class Minimap : Panel {

    public ZooSection zooSection;
    public FSliceButton bg;
    public FSliceSprite scrollerBG;
    public MinimapScroller scroller;

    public Minimap() : base(PanelType.Minimap) {
		zooSection = ZooSection.instance;

        width = Config.WIDTH;
        height = 80f;

        // The background extends 100 units beyond the panel height, anchored at its top.
        float extraHeight = 100f;
        this.AddChildAtBack(bg = new FSliceButton(width + 10, height + extraHeight, "Minimap/MinimapBG", "Minimap/MinimapBG"));
        bg.anchorY = 1f;
		bg.SetPosition(0.25f, 0.33f);
        
        float sidePad = 0f;
        // The width minus 4 is split into three buttons, placed at −w, 0 and +w from the centre.
        float topButtonWidth = (width - sidePad * 2 - 4) / 3f;
		CreateTopButton("OFFICE",   -topButtonWidth - sidePad, topButtonWidth, SimpleButtonColor.Orange, ZooSection.instance.adminIndex);
		CreateTopButton("HELIPAD",  0,                         topButtonWidth, SimpleButtonColor.Cyan,   ZooSection.instance.helipadIndex);
		CreateTopButton("ENTRANCE", +topButtonWidth + sidePad, topButtonWidth, SimpleButtonColor.Pink,   ZooSection.instance.entranceIndex);
        
        // The scroller strip sits 27 above the panel's bottom edge (height is 80).
        float scrollerY = -height + 27;

        scrollerBG = new FSliceSprite("UI/Rounded2_InnerShadow", width + 10, 44f, 4f, 4f, 4f, 4f);
        AddChild(scrollerBG);
        scrollerBG.color = new Color(0f, 0f, 0f, 0.3f);
        scrollerBG.y = scrollerY;

        scroller = new MinimapScroller();
        AddChild(scroller);
        scroller.y = scrollerY - 1;
    }
    
    void CreateTopButton(string title, float posX, float buttonWidth, SimpleButtonColor color, int goIndex) {
		SimpleButton button = new SimpleButton(title, buttonWidth, 25f, color, false, DZFonts.SMALL);
        this.AddChild(button);

		button.SignalTap += (SimpleButton b) => {
            // Disables further touches on this button before jumping, then closes the panel.
            button.button.isTouchable = false;
            if (ZooSection.instance != null) {
                ZooSection.instance.GoToLot(goIndex, false);
            }
            Core.panelManager.CloseOpenPanels();
       	};

        button.SetPosition(posX, -16);
    }
    

    public virtual void Destroy() {}
}
