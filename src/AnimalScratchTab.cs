/*
 * Builds the scratch tab for one animal: its token icon, a title, and a subtitle that cycles
 * between the rarity name and a live pen count. Tapping the tab runs the Animalpedia tutorial
 * step, then opens the pattern popup. Animals outside the "Farm" region need the ZooPedia
 * purchase, and without it the buy popup opens instead. While the animal is a mystery, the title
 * is rechecked every 30 frames and replaced once the animal is revealed.
 */
using UnityEngine;
using System;

public class AnimalScratchTab : ScratchTab {
	
	public TokenAnimal tokenAnimal;
	public AnimalData animal;
	public bool shouldCheckForMystery;

	public AnimalScratchTab(ScratchPage scratchPage, AnimalData animal) 
				: base(scratchPage, animal.tokenPattern.count, animal.GetAnimalTitle().ToUpper(), scratchPage.theme.lightTextColor, animal.rarity.lightColor) {
					
		iconContainer.AddChild(tokenAnimal = new TokenAnimal(animal, 0));
		this.animal = animal;

		background.SignalPress += (button) => {
			DoTapEffect();

			Core.tutor.DoAnimalpediaTutorial( () => {
				if(animal.region.slug == "Farm") {	
					Core.popupManager.ShowPopup(new AnimalPatternPopup(animal));					
				} else {
					if(StoreManager.ZoopediaPurchased) {
						Core.popupManager.ShowPopup(new AnimalPatternPopup(animal));
					} else {
						Core.storePopupManager.ShowPopup(new BuyZoopediaPopup() {
							shouldPlayStoreMusic = false,
						});
					}
				}
			});
		};

		var rarityLabel = new DualLabel(DZFonts.TINY, animal.rarity.name.ToUpper(), animal.rarity.lightColor, DZColors.TEXT_SHADOW_LIGHT);

		var penCountLabel = new PenCountLabel(animal);

		subTitleFader.AddFadingNode(rarityLabel, 3);
		subTitleFader.AddFadingNode(penCountLabel, 3);
		subTitleFader.Start();

		shouldCheckForMystery = animal.IsMystery();

		shouldWiggle = true;
	}
	
	public override void HandleUpdate() {
		base.HandleUpdate();
		
		// The check runs on one frame in 30 and stops after the first reveal, so the title is
		// rewritten only once.
		if(shouldCheckForMystery && Time.frameCount % 30 == 0 && !animal.IsMystery()) {
			titleLabel.text = animal.GetAnimalTitle().ToUpper();
			shouldCheckForMystery = false;
		}
		
		// Once any dot has been found, the icon keeps wiggling.
		if(haveAnyDotsBeenFound) {
			tokenAnimal.shouldWiggle = true;
		}
	}

	/// <summary>
	/// Shows "YOU HAVE n" for the animals in the pen, and switches to "YOU FREED n" once the pen
	/// holds exactly MAX_ANIMALS_PER_PEN; a missing pen counts as zero.
	/// </summary>
	class PenCountLabel : FContainer {
		AnimalData animal;
		DualLabel countLabel;

		public PenCountLabel(AnimalData animal) {
			this.animal = animal;
			countLabel = new DualLabel(DZFonts.TINY, string.Empty, animal.rarity.lightColor, DZColors.TEXT_SHADOW_LIGHT);
			AddChild(countLabel);
			countLabel.alpha = .8f;

			ListenForUpdate(HandleUpdate);
			UpdateLabel();
		}

		void HandleUpdate() {
			// The +21 offset puts this refresh on a different frame of each 30 from the tab's
			// mystery check.
			if((Time.frameCount + 21) % 30 == 0) {
				UpdateLabel();
			}
		}

		void UpdateLabel() {
			var penData = Core.zooData.GetPenForAnimal(animal);
			int penCount = penData == null ? 0 : penData.count;
			string text;
			if (penCount == Config.MAX_ANIMALS_PER_PEN) {
				int freedCount = animal.GetFreedCount();
				text = "YOU FREED " + freedCount + "";
			} else {
				text = "YOU HAVE " + penCount + "";
			}
			countLabel.text = text;
		}
	}
}
