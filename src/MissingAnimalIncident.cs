using System;
using System.Collections.Generic;
using UnityEngine;

public class MissingAnimalIncident : Incident
{
	public PenData startPen;
	public List<PenData> endPens;
	
	public int totalMissing;

	public DualLabel headerLabel;
	
	public MissingAnimalIncident() : base()
	{
		if (Core.zooData.penDatas.Count == 0) {
			return;
		}

		List<PenData> visiblePenDatas = ZooSection.instance.GetVisiblePenDatas();
		
		totalMissing = RXRandom.Range(Core.zooData.penDatas.Count/11, Core.zooData.penDatas.Count/4);
		totalMissing = Mathf.Clamp(totalMissing, 1, 20);

		//pick the start pen first, so we can make sure we don't pick the same pen for the end pens.
		PenData startPen = null;
		int attempts = 0;
		
		while (startPen == null && attempts ++ < 20) {
			PenData pd = RXRandom.GetRandomItem(Core.zooData.penDatas);
			if (!visiblePenDatas.Contains(pd) && pd.buildTimer.ticksLeft <= 0 && pd.count > totalMissing+1) {
				startPen = pd;
			}
		}
		this.startPen = startPen;
		if (this.startPen == null) {
			return;
		}

		//now pick the end pens, making sure not to pick the same pen as the start pen.

		endPens = new List<PenData>();

		for (int i=0 ; i<totalMissing ; i ++) {
			startPen = null;
			attempts = 0;

			while (startPen == null && attempts ++ < 10) {
				PenData pd = RXRandom.GetRandomItem(Core.zooData.penDatas);
				if (!visiblePenDatas.Contains(pd) && pd != this.startPen && pd.buildTimer.ticksLeft <= 0) {
					startPen = pd;
				}
			}
			if (startPen != null) {
				endPens.Add(startPen);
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
			Core.cardManager.AddCard(new MissingAnimalCard(this, i));
		}
		UpdateHeaderLabel();
		return true;
	}

	public void HandleRescue(AnimalEntity animalEntity, PenData penData)
	{
		for (int i=0 ; i<endPens.Count ; i ++) {
			if (endPens[i] == penData) {
				endPens.RemoveAt(i);
				break;
			}
		}

		Vector2 p = ZooSection.instance.bubbleContainer.OtherToLocal(animalEntity.mainSprite, new Vector2(0,5));
		DualLabel theLabel = new DualLabel(DZFonts.SMALL_BOLD, animalEntity.animalData.title+" FOUND!");
		ZooSection.instance.bubbleContainer.AddChild(theLabel);
		theLabel.SetPosition(p);
		Go.to(theLabel, 3.5f, new TweenConfig()
		          .scaleXY(1.1f)
		          .alpha(.5f)
		          .y(theLabel.y+20)
		          .removeWhenComplete()
		          );

		p = Core.sectionEffectManager.OtherToLocal(animalEntity.mainSprite, new Vector2(0, 1));
		Core.sectionEffectManager.ShowParticleBurst(p.x, p.y, 50, "Extra/Particle_Star", Color.white, Color.yellow);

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

		AnimalData a = startPen.animalData;
		int n = endPens.Count;
		string countString = DZUtils.GetNameForInt(n).ToUpperFirstLetter();
		string animalTitleString = n==1? a.title : a.titlePlural;
		string hasString = n==1? "has" : "have";
		string pronounStr = n==1? "It" : "They";
		string otherPronounStr = n==1? "it" : "them";
		string[] escapedStrings;
		if (endPens.Count == totalMissing) {
			escapedStrings = new string[] {
				"Oh no! "+countString+" of your\n"+a.titlePlural+" escaped!\n",
				pronounStr+" must be hiding with\nthe other animals.\n\nTry to find "+otherPronounStr+"!"
			};
		} else if (endPens.Count == 1) {
			escapedStrings = new string[] {
				"Try to find the\nlast "+a.title+"!"
			};
		} else {
			escapedStrings = new string[] {
				"Keep searching for\nthe "+a.titlePlural+"!\n\nThere are still "+endPens.Count+" left!"
			};
		}

		TutorialPopup missingPopup = new TutorialPopup(100f, escapedStrings);
		Core.popupManager.ShowPopup(missingPopup);
	}

	private void ShowRewardPopup()
	{
		FXPlayer.MissingAnimal_FoundAll();

		bool isRewardBux = RXRandom.Float() < 0.5f;
		
		int rewardCoins = 0;
		if (!isRewardBux) {
			float exploreCost = startPen.animalData.region.GetExploreCost();
			rewardCoins = RXMath.RoundUpToNearest(exploreCost * 1.5f, 500);
		}
		
		string tempStr = string.Empty;
		if (isRewardBux) {
			tempStr = "Here's a DISCOBUX!\n\nYou earned it!";
		} else {
			tempStr = "Here are "+DZUtils.Commafy(rewardCoins.ToString())+" coins!\n\nYou earned them!";
		}
		
		string [] escapedStrings;
		if (totalMissing == 1) {
			escapedStrings = new string [] {
				"You found the\n"+startPen.animalData.title+"? Great job!",
				tempStr
			};
		} else {
			escapedStrings = new string [] {
				"You found all of the\n"+startPen.animalData.titlePlural+"? Awesome!",
				tempStr
			};
		}
		
		TutorialPopup missingPopup = new TutorialPopup(100f, escapedStrings);
		Core.popupManager.ShowPopup(missingPopup);
		
		missingPopup.okButton.SignalTap += delegate(SimpleButton b) {
			if (isRewardBux) {
				Core.accountant.ModifyBux(1, "MissingAnimalRewardBux");
			} else {
				Core.accountant.ModifyCoins(rewardCoins, "MissingAnimalRewardCoins");
			}
		};
	}
}
