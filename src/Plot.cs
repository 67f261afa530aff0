/*
 * Base minimap tile for one lot, with size constants and a press highlight. ShowHighlight adds a
 * 30%-alpha sprite only if none exists. HideHighlight removes it and clears the field, so a later
 * show creates a fresh one.
 */
using UnityEngine;

public class Plot : FContainer {
	
    public const float WIDTH = 29;
    public const float HEIGHT = 40;
    public const float HALF_WIDTH = 14;

	public LotData lotData;
    public int index;
	
    public FSprite highlight;
    
	public Plot(LotData lotData, int index) {
		this.lotData = lotData;
        this.index = index;
	}
    
	public virtual void Update() {}
	
	public void ShowHighlight() {
		if (highlight == null) {
			AddChild(highlight = new FSprite("Minimap/PlotHighlight"));
            highlight.alpha = 0.3f;
		}
	}
	
	public void HideHighlight() {
		if (highlight != null) {
			highlight.RemoveFromContainer();
			highlight = null;
		}
	}
}
