/*
 * Draws a progress bar toward an animal's next freedom trophy. The constructor draws one dash per
 * freed animal in the current trophy segment, plus one for an animal being added, and tints the
 * dashes from the lower trophy's color toward the higher trophy's color. IsLevelUp and
 * ShowTrophyInfo each work out whether freeing one more animal completes a segment, and IsLevelUp
 * also records the trophy reached in newTrophy. Show is called after construction to reveal the
 * last dash and pop in a caption. The caption gets a star burst and blinking text when a trophy is
 * earned, and reads "MAXED OUT!" at Diamond.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AniFreedomLevelBar : FContainer {

	public LevelBar levelBar;
	public bool shouldAddAnimal;
	public AnimalData animal;
	public int freedCount;
	public float extraYOffset = -4f;
	public TrophyType newTrophy;

	public AniFreedomLevelBar(AnimalData animal, bool shouldAddAnimal) {
		this.shouldAddAnimal = shouldAddAnimal;
		this.animal = animal;
		freedCount = animal.GetFreedCount();
		// Only the constructor parameter is cleared once the freed cap is reached, so no extra
		// dash, sound or PrepForShow happens; the shouldAddAnimal field keeps the value that was
		// passed in.
		if(freedCount >= Config.MAX_FREED_ANIMALS) {
			shouldAddAnimal = false;
		}

		AddChild(levelBar = new LevelBar(Config.FREED_ANIMALS_PER_TROPHY));
		levelBar.y = -5 + extraYOffset;
		
		
		// Integer division picks the trophy segment the current count falls in, and
		// animalStartCount is the freed count at the start of that segment.
		int barStart = freedCount / Config.FREED_ANIMALS_PER_TROPHY;
		
		// Capping at Gold keeps barStart + 1 a valid index for highTrophy, so counts past the last
		// segment keep showing the final segment.
		barStart = Mathf.Min(barStart, TrophyType.Gold.index);
		int animalStartCount = barStart * Config.FREED_ANIMALS_PER_TROPHY;
		
		var lowTrophy = TrophyType.allTrophies[barStart];
		var highTrophy = TrophyType.allTrophies[barStart + 1];
		List<DashData> dashes = new List<DashData>();
		int extraDash = shouldAddAnimal ? 1 : 0;
		for(int i = 0; i < Config.FREED_ANIMALS_PER_TROPHY; i++) {
			int animalCount = animalStartCount + i;
			
			// A dash is drawn for each slot already filled, plus the next slot when an animal is
			// being added; below the cap, a count on a segment boundary with no animal added gives
			// an empty bar.
			if(animalCount < freedCount + extraDash) {
				var dashData = new DashData();
				// lerp runs from 0 for the first slot to just under 1 for the last, so no dash
				// takes the high trophy's exact color.
				float lerp = (float)i / Config.FREED_ANIMALS_PER_TROPHY;
				dashData.color = Color.Lerp(lowTrophy.color, highTrophy.color, lerp) + new Color(0.05f, 0.05f, 0.05f);
				dashes.Add(dashData);
			}
		}
		
		levelBar.SetupDashes(dashes);

		if(shouldAddAnimal) {
			FXPlayer.AnimalUpped();
			levelBar.PrepForShow();
		}
	}
	
	public bool IsLevelUp() {
		var trophyType = TrophyType.GetTrophyTypeForFreedCount(freedCount);
		if(trophyType != TrophyType.Diamond) {
			// numLeft ranges from 1 to FREED_ANIMALS_PER_TROPHY and equals the full segment size
			// only when freedCount + 1 is a multiple of it, meaning this animal finishes the
			// segment.
			int numLeft = Config.FREED_ANIMALS_PER_TROPHY - (freedCount + 1) % Config.FREED_ANIMALS_PER_TROPHY;
			bool doesTrophyUp = numLeft == Config.FREED_ANIMALS_PER_TROPHY;
			
			if(doesTrophyUp) {
				// newTrophy is set only on a level up and is left unchanged otherwise.
				newTrophy = TrophyType.allTrophies[trophyType.index + 1];
			}
			
			return doesTrophyUp;			
		}
		
		return false;		
	}
	
	public void Show() {
		levelBar.ShowLastDash();
		ShowTrophyInfo();
	}
	
	void ShowTrophyInfo() {
		var trophyType = TrophyType.GetTrophyTypeForFreedCount(freedCount);
		
		if(trophyType != TrophyType.Diamond) {
			// Repeats the IsLevelUp arithmetic, so the caption does not depend on IsLevelUp having
			// been called first.
			int numLeft = Config.FREED_ANIMALS_PER_TROPHY - (freedCount + 1) % Config.FREED_ANIMALS_PER_TROPHY;
			bool doesTrophyUp = numLeft == Config.FREED_ANIMALS_PER_TROPHY;
			var rightTrophy = TrophyType.allTrophies[trophyType.index + 1];
			DZDebug.Log("Freed " + freedCount + " is " + numLeft);
			string trophyText;
			if(doesTrophyUp) {
				trophyText = "GOT " + rightTrophy.name.ToUpper() + " TROPHY!";
				FXPlayer.AnimalLeveled();
			} else {				
				trophyText = DZUtils.GetNameForInt(numLeft).ToUpper() + " UNTIL " + rightTrophy.name.ToUpper() + " TROPHY!";
			}
			var trophyLabel = new DualLabel(DZFonts.SMALL, trophyText, Color.white, DZColors.TEXT_SHADOW);
			trophyLabel.y = 9 + extraYOffset;
			AddChild(trophyLabel);
			trophyLabel.scale = 0.5f;
			Go.to(trophyLabel, 0.4f, new TweenConfig().scaleXY(1).setDelay(0).backOut());
			if(doesTrophyUp) {
				// The label's origin is converted into the effect manager's space so the burst
				// appears over the caption.
				var trophyLabelPos = trophyLabel.LocalToOther(Vector2.zero, Core.sectionEffectManager);
				Core.sectionEffectManager.ShowParticleBurst(trophyLabelPos.x, trophyLabelPos.y, 30, "Extra/Particle_Star", 1, 0.5f, Color.white, Color.yellow, rightTrophy.color, rightTrophy.color, rightTrophy.color);
				trophyLabel.ListenForUpdate( () => {
					// Alternates every 0.15 seconds between white and a lightened trophy color for
					// as long as the label receives updates.
					if(Time.time % 0.3f < 0.15f) {
						trophyLabel.mainLabel.color = new Color(1, 1, 1);
					} else {
						trophyLabel.mainLabel.color = rightTrophy.color + new Color(0.3f, 0.3f, 0.3f);
					}
				});
			}
		} else {
			var trophyLabel = new DualLabel(DZFonts.SMALL, "MAXED OUT!", Color.white, DZColors.TEXT_SHADOW);
			AddChild(trophyLabel);
			trophyLabel.y = 9 + extraYOffset;
			trophyLabel.scale = 0.5f;
			Go.to(trophyLabel, 0.4f, new TweenConfig().scaleXY(1).setDelay(0).backOut());	
		}
	}
}
