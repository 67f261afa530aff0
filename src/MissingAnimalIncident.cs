/*
 * An incident in which some animals from one pen escape and hide in other pens. The constructor
 * picks the start pen and one end pen per missing animal, all off screen and fully built. Start
 * adds one MissingAnimalCard per end pen. Each HandleRescue removes one end pen and puts the
 * animal back in its own pen; the last rescue shows a reward popup and ends the incident.
 * ShowCardPopup tells the player how many animals are still hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissingAnimalIncident : Incident
{
	public PenData startPen;
	public List<PenData> endPens;
	
	/// <summary>
	/// After construction this holds the number of end pens actually found. It then stays at that
	/// first count while endPens shrinks during rescues.
	/// </summary>
	public int totalMissing;

	public DualLabel headerLabel;
	
	public MissingAnimalIncident() : base()
	{
		if (Core.zooData.penDatas.Count == 0) {
			return;
		}

		List<PenData> visiblePenDatas = ZooSection.instance.GetVisiblePenDatas();
		
		// Example: 44 pens give RXRandom.Range(4, 11). With 8 pens both bounds are 0, and the
		// clamp raises the result to 1; the clamp also caps it at 20.
		totalMissing = RXRandom.Range(Core.zooData.penDatas.Count/11, Core.zooData.penDatas.Count/4);
		totalMissing = Mathf.Clamp(totalMissing, 1, 20);

		//pick the start pen first, so we can make sure we don't pick the same pen for the end pens.
		PenData pickedPen = null;
		int attempts = 0;
		
		while (pickedPen == null && attempts ++ < 20) {
			PenData candidate = RXRandom.GetRandomItem(Core.zooData.penDatas);
			// The start pen must hold more than totalMissing + 1 animals, so some are left behind
			// after the escape.
			if (!visiblePenDatas.Contains(candidate) && candidate.buildTimer.ticksLeft <= 0 && candidate.count > totalMissing+1) {
				pickedPen = candidate;
			}
		}
		this.startPen = pickedPen;
		if (this.startPen == null) {
			// With no start pen, endPens stays null; Start checks startPen first, so it never
			// reads endPens in that case.
			return;
		}

		//now pick the end pens, making sure not to pick the same pen as the start pen.

		endPens = new List<PenData>();

		for (int i=0 ; i<totalMissing ; i ++) {
			pickedPen = null;
			attempts = 0;

			// The same pen can be picked for several missing animals, since only the start pen is
			// excluded. A slot whose 10 tries all fail is dropped.
			while (pickedPen == null && attempts ++ < 10) {
				PenData candidate = RXRandom.GetRandomItem(Core.zooData.penDatas);
				if (!visiblePenDatas.Contains(candidate) && candidate != this.startPen && candidate.buildTimer.ticksLeft <= 0) {
					pickedPen = candidate;
				}
			}
			if (pickedPen != null) {
				endPens.Add(pickedPen);
			}
		}
		totalMissing = endPens.Count;
	}

	public void UpdateHeaderLabel()
	{
	}
	
	public override bool Start()
	{
		if (startPen == null) {
			return false;
		}
		if (endPens.Count == 0) {
			return false;
		}
		
		for (int i=0 ; i<endPens.Count ; i++) {
			// i tells each card which missing animal it stands for.
			Core.cardManager.AddCard(new MissingAnimalCard(this, i));
		}
		UpdateHeaderLabel();
		return true;
	}

	public void HandleRescue(AnimalEntity animalEntity, PenData penData)
	{
		// Only the first matching entry is removed, so a pen listed twice needs two rescues.
		for (int i=0 ; i<endPens.Count ; i ++) {
			if (endPens[i] == penData) {
				endPens.RemoveAt(i);
				break;
			}
		}

		// The found label grows, rises 20 units and fades over 3.5 seconds, then removes itself.
		Vector2 p = ZooSection.instance.bubbleContainer.OtherToLocal(animalEntity.mainSprite, new Vector2(0,5));
		DualLabel foundLabel = new DualLabel(DZFonts.SMALL_BOLD, animalEntity.animalData.title+" FOUND!");
		ZooSection.instance.bubbleContainer.AddChild(foundLabel);
		foundLabel.SetPosition(p);
		Go.to(foundLabel, 3.5f, new TweenConfig()
		          .scaleXY(1.1f)
		          .alpha(.5f)
		          .y(foundLabel.y+20)
		          .removeWhenComplete()
		          );

		p = Core.sectionEffectManager.OtherToLocal(animalEntity.mainSprite, new Vector2(0, 1));
		Core.sectionEffectManager.ShowParticleBurst(p.x, p.y, 50, "Extra/Particle_Star", Color.white, Color.yellow);

		// The rescued entity leaves the area it was hiding in, and an animal of its kind is added
		// to each visible pen lot that keeps that kind.
		animalEntity.entityArea.RemoveEntity(animalEntity);
		
		List<PenLot> visiblePenLots = ZooSection.instance.GetVisiblePenLots();
		for (int i=0 ; i<visiblePenLots.Count ; i++) {
			PenLot penLot = visiblePenLots[i];
			if (penLot.lotData.penData.animalData == animalEntity.animalData) {
				penLot.AddAnimal(animalEntity.animalData, 20f);
			}
		}

		FXPlayer.MissingAnimal_FoundSingle(animalEntity.animalData);
		
		Core.cardManager.DoValidCheck();

		// The reward popup reads startPen and totalMissing from this object before End clears the
		// incident in IncidentManager and restarts its timer.
		if (endPens.Count == 0) {
			ShowRewardPopup();
			End ();

			if (headerLabel != null) {
				Go.killAllTweensWithTarget(headerLabel);
				Go.to(headerLabel, 0.5f, 
				      new TweenConfig()
				      .alpha(0f)
				      .removeWhenComplete()
				      );
				headerLabel = null;
			}
		} else {
			UpdateHeaderLabel();
		}
	}
	
	public void ShowCardPopup()
	{
		FXPlayer.MissingAnimal_OpenCard();

		UpdateHeaderLabel();

		AnimalData animal = startPen.animalData;
		int remainingCount = endPens.Count;
		string countString = DZUtils.GetNameForInt(remainingCount).ToUpperFirstLetter();
		string animalTitleString = remainingCount==1? animal.title : animal.titlePlural;
		string hasString = remainingCount==1? "has" : "have";
		string pronounStr = remainingCount==1? "It" : "They";
		string otherPronounStr = remainingCount==1? "it" : "them";
		string[] escapedStrings;
		// The first text shows while nothing has been found yet, and it wins over the last-animal
		// text when only one went missing. Example: totalMissing 3 with one rescued gives the
		// third text, ending with "There are still 2 left!".
		if (endPens.Count == totalMissing) {
			escapedStrings = new string[] {
				"Oh no! "+countString+" of your\n"+animal.titlePlural+" escaped!\n",
				pronounStr+" must be hiding with\nthe other animals.\n\nTry to find "+otherPronounStr+"!"
			};
		} else if (endPens.Count == 1) {
			escapedStrings = new string[] {
				"Try to find the\nlast "+animal.title+"!"
			};
		} else {
			escapedStrings = new string[] {
				"Keep searching for\nthe "+animal.titlePlural+"!\n\nThere are still "+endPens.Count+" left!"
			};
		}

		TutorialPopup missingPopup = new TutorialPopup(100f, escapedStrings);
		Core.popupManager.ShowPopup(missingPopup);
	}

	private void ShowRewardPopup()
	{
		FXPlayer.MissingAnimal_FoundAll();

		// Half the time the reward is one bux; otherwise it is coins at explore cost × 1.5,
		// rounded up to a multiple of 500, so 1200 gives 1800 and then 2000.
		bool isRewardBux = RXRandom.Float() < 0.5f;
		
		int rewardCoins = 0;
		if (!isRewardBux) {
			float exploreCost = startPen.animalData.region.GetExploreCost();
			rewardCoins = RXMath.RoundUpToNearest(exploreCost * 1.5f, 500);
		}
		
		string rewardString = string.Empty;
		if (isRewardBux) {
			rewardString = "Here's a DISCOBUX!\n\nYou earned it!";
		} else {
			rewardString = "Here are "+DZUtils.Commafy(rewardCoins.ToString())+" coins!\n\nYou earned them!";
		}
		
		string [] foundStrings;
		if (totalMissing == 1) {
			foundStrings = new string [] {
				"You found the\n"+startPen.animalData.title+"? Great job!",
				rewardString
			};
		} else {
			foundStrings = new string [] {
				"You found all of the\n"+startPen.animalData.titlePlural+"? Awesome!",
				rewardString
			};
		}
		
		TutorialPopup missingPopup = new TutorialPopup(100f, foundStrings);
		Core.popupManager.ShowPopup(missingPopup);
		
		// The reward is granted only when OK is tapped; the handler keeps isRewardBux and
		// rewardCoins from this call.
		missingPopup.okButton.SignalTap += delegate(SimpleButton b) {
			if (isRewardBux) {
				Core.accountant.ModifyBux(1, "MissingAnimalRewardBux");
			} else {
				Core.accountant.ModifyCoins(rewardCoins, "MissingAnimalRewardCoins");
			}
		};
	}
}
