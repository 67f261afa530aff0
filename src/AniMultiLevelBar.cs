/*
 * Shows a 25-slot bar of the animals in a pen, each dash colored by the AniLevel that its pen
 * count index falls in; a null pen gives an empty bar. Unless minimal, six level titles are laid
 * on the bar, white up to the pen's current level and faded beyond it. Minimal mode swaps in an
 * alternate border sprite instead. Show does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class AniMultiLevelBar : FContainer {

	public LevelBar levelBar;
	
	public bool isMinimal;
	
	public AniMultiLevelBar(PenData penData, bool isMinimal) {
		int penCount = 0;
		
		this.isMinimal = isMinimal;
		
		if(penData != null) {
			penCount = penData.count;
		}

		AddChild(levelBar = new LevelBar(25));
		levelBar.y = -5;
		
		if(isMinimal) {
			levelBar.borderSprite.element = Futile.atlasManager.GetElementWithName("UI/Stats/LevelBar_25_alt");
		}
		
		List<DashData> dashes = new List<DashData>();
		for(int i = 0; i < penCount; i++) {
			AniLevel level = AniLevel.GetLevelForPenCount(i);
			var dashData = new DashData();
			dashData.color = level.color;
			dashes.Add(dashData);
		}
		
		levelBar.SetupDashes(dashes);
		
		if(!isMinimal) {
			var curLevel = AniLevel.GetLevelForPenCount(penCount);
			var nextLevel = AniLevel.GetLevelForPenCount(penCount + 1);
			
			for(int i = 0; i < 6; i++) {
				var aniLevel = AniLevel.allLevels[i];
				
				string font = DZFonts.SMALL;
				if(aniLevel.index == 5) {
					font = DZFonts.SMALL_NARROW;
				}
				Color labelColor;
				Color shadowColor;
				// Levels at or below the current one read as reached; later ones use translucent
				// black text and shadow.
				if(aniLevel.index <= curLevel.index) {
					labelColor = Color.white;
					shadowColor = DZColors.TEXT_SHADOW;
				} else {
					labelColor = new Color(0, 0, 0, 0.6f);
					shadowColor = new Color(0, 0, 0, 0.1f);
				}
				
				var label = new DualLabel(font, aniLevel.shortTitle, labelColor, shadowColor);
				label.SetPosition(levelBar.GetLabelPos(i));
				// Every label after the first is nudged half a unit right of its slot position.
				if(i > 0) {
					label.x += 0.5f;
				}
				levelBar.barContainer.AddChild(label);
			}
		}
	}
	
	public void Show() {
		
	}
}
