/*
 * Shows a pen's progress through its current five-animal level, with an extra dash for an animal
 * being added. The dashes are tinted from the current level's color toward the next level's color,
 * with level numbers at each end. IsLevelUp reports whether one more animal finishes the block of
 * five. Show then reveals the last dash and adds a caption. On a level up with pen data, it also
 * adds a star burst, blinking text and the awake-time and coin gains.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AniSingleLevelBar : FContainer {

	public LevelBar levelBar;
	public bool shouldAddAnimal;
	PenData penData;
	public int penCount;
	
	public AniSingleLevelBar(PenData penData, bool shouldAddAnimal) {
		this.shouldAddAnimal = shouldAddAnimal;
		this.penData = penData;
		if(penData != null) {
			penCount = penData.count;
		}
		// Only the parameter is cleared here, so a full pen adds no dash, sound or PrepForShow,
		// while the field keeps the value that was passed in.
		if(penCount >= Config.MAX_ANIMALS_PER_PEN) {
			shouldAddAnimal = false;
		}

		levelBar = new LevelBar(5);
		AddChild(levelBar);
		levelBar.y = -5;
		
		// Each level spans five animals. For penCount 7, barStart is 1 and animalStartCount is 5;
		// with an animal being added, slots 5, 6 and 7 are under 8, giving three dashes.
		int barStart = penCount / 5;
		
		// Capping at 4 keeps allLevels[barStart + 1] in range, so pen counts of 20 and above stay
		// on the last block.
		barStart = Mathf.Min(barStart, 4);
		int animalStartCount = barStart * 5;
		
		var lowLevel = AniLevel.allLevels[barStart];
		var highLevel = AniLevel.allLevels[barStart + 1];
		List<DashData> dashes = new List<DashData>();
		int extraDash = shouldAddAnimal ? 1 : 0;
		for(int i = 0; i < 5; i++) {
			int animalCount = animalStartCount + i;
			
			if(animalCount < penCount + extraDash) {
				var dashData = new DashData();
				float lerp = i / 5f;
				dashData.color = Color.Lerp(lowLevel.color, highLevel.color, lerp);
				dashes.Add(dashData);
			}
		}
		
		levelBar.SetupDashes(dashes);
		
		bool isMax = barStart >= 4;
		
		// The low label shows the 1-based level number. The high label shows the next number, or
		// "MAX" on the last block, and both colors are lightened versions of the level colors.
		var lowLevelLabel = new DualLabel(DZFonts.SMALL_BOLD, (barStart + 1) + "", lowLevel.color + new Color(0.4f, 0.4f, 0.4f), DZColors.TEXT_SHADOW);
		levelBar.barContainer.AddChild(lowLevelLabel);
		lowLevelLabel.SetAnchor(1, 0.5f);

		
		var highLevelLabel = new DualLabel(isMax ? DZFonts.SMALL_NARROW : DZFonts.SMALL_BOLD, isMax ? "MAX" : "" + (barStart + 2), highLevel.color + new Color(0.4f, 0.4f, 0.4f), DZColors.TEXT_SHADOW);
		levelBar.barContainer.AddChild(highLevelLabel);
		highLevelLabel.SetAnchor(0, 0.5f);
		
		// The labels sit 3 units outside each end of the dashes and are anchored so their text
		// grows away from the bar.
		lowLevelLabel.x = levelBar.dashOffset.x - 3;
		highLevelLabel.x = levelBar.dashOffset.x + levelBar.totalWidth + 3;
		
		if(barStart == 0) {
			lowLevelLabel.x -= 0.5f;
		}
		
		if(isMax) {
			highLevelLabel.x -= 1;
		}
		
		lowLevelLabel.y = highLevelLabel.y = 5.5f;
		
		if(shouldAddAnimal) {
			FXPlayer.AnimalUpped();
			levelBar.PrepForShow();
		}
	}
	
	public bool IsLevelUp() {
		var level = AniLevel.GetLevelForPenCount(penCount);
		if(level != AniLevel.Level6) {
			// For penCount 7, 8 % 5 is 3, so numLeft is 2; for penCount 9, 10 % 5 is 0, so numLeft
			// is 5, which is the level-up case.
			int numLeft = 5 - (penCount + 1) % 5;
			return numLeft == 5;
		}
		
		return false;		
	}
	
	public void Show() {
		levelBar.ShowLastDash();
		ShowLevelInfo();
	}
	
	void ShowLevelInfo() {
		var level = AniLevel.GetLevelForPenCount(penCount);
		if(level != AniLevel.Level6) {
			int numLeft = 5 - (penCount + 1) % 5;
			bool levelsUp = numLeft == 5;
			var rightLevel = AniLevel.allLevels[level.index + 1];
			string levelText;
			if(levelsUp) {
				levelText = "LEVEL UP!";
				FXPlayer.AnimalLeveled();
			} else {				
				levelText = DZUtils.GetNameForInt(numLeft).ToUpper() + " MORE TO LEVEL UP";
			}
			var levelLabel = new DualLabel(DZFonts.SMALL, levelText, Color.white, DZColors.TEXT_SHADOW);
			levelLabel.y = 9;
			AddChild(levelLabel);
			levelLabel.scale = 0.5f;
			Go.to(levelLabel, 0.4f, new TweenConfig().scaleXY(1).setDelay(0).backOut());
			// The extra effects require penData, since the stats shown below are read from it.
			if(levelsUp && penData != null) {
				var levelLabelPos = levelLabel.LocalToOther(Vector2.zero, Core.sectionEffectManager);
				Core.sectionEffectManager.ShowParticleBurst(levelLabelPos.x, levelLabelPos.y, 30, "Extra/Particle_Star", 1, 0.5f, Color.white, Color.yellow, rightLevel.color);
				levelLabel.ListenForUpdate( () => {
					if(Time.time % 0.3f < 0.15f) {
						levelLabel.mainLabel.color = new Color(1, 1, 1);
					} else {
						levelLabel.mainLabel.color = rightLevel.color + new Color(0.6f, 0.6f, 0.6f);
					}
				});
				
				long nextLevelAddTimeTicks = penData.GetNextLevelAddTime();
				// Integer division drops any partial minute from the tick count.
				long nextLevelAddTimeMinutes = nextLevelAddTimeTicks / TimeSpan.TicksPerMinute;
				string nextLevelAddTimeText = "+" + nextLevelAddTimeMinutes + " MIN AWAKE";
				// The coin gain is formatted with exactly one decimal place.
				string nextLevelAddCoinsText = "+" + string.Format("{0:0.0}", penData.GetNextLevelAddCoins(penCount)) + " COINS/MIN";

				var statsLabels = new MultiDualLabel();
				statsLabels.spacing = 5;
				statsLabels.AddLabel(new DualLabel(DZFonts.SMALL_NARROW, nextLevelAddTimeText, DZColors.TEXT_TIME_BLUE, DZColors.TEXT_SHADOW));
				statsLabels.AddLabel(new DualLabel(DZFonts.SMALL_NARROW, nextLevelAddCoinsText, DZColors.TEXT_COIN_YELLOW, DZColors.TEXT_SHADOW));
				statsLabels.Align(0.5f);
				statsLabels.scale = 0.5f;
				statsLabels.SetPosition(0, -7);

				
				Go.to(statsLabels, 0.5f, new TweenConfig().scaleXY(1).setDelay(0).backOut());
				
				AddChild(statsLabels);
			}
		}

	}
}
