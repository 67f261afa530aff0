using System;
using UnityEngine;

public class SellAnimalIncident : Incident
{

	public PenData penData;
	public int sellCount;
	public int coins;
	
	public SellAnimalIncident() : base()
	{
		PenData startPen = null;
		
		if (Core.zooData.penDatas.Count == 0) {
			return;
		}
		
		int attempts = 0;

		while (startPen == null && attempts ++ < 10) {
			PenData pd = RXRandom.GetRandomItem(Core.zooData.penDatas);
			if (pd.buildTimer.ticksLeft <= 0 && pd.count > 10) {
				if (pd.count <= Config.MAX_ANIMALS_PER_PEN || pd.animalData.GetFreedCount() > 0) {
					startPen = pd;
				}
			}
		}
		
		penData = startPen;
    
		if (penData != null) {
			this.sellCount = (int)RXRandom.GetRandomItem(1, 1, 1, 1, 1, 2, 3);
			AnimalData animalData = penData.animalData;
			float exploreCost = animalData.region.GetExploreCost();
			
			float m = 1f;
			if (animalData.rarity == AnimalRarity.Common) {
				m = 1f;
			}
			else if (animalData.rarity == AnimalRarity.Rare) {
				m = 1.5f;
			}
			else if (animalData.rarity == AnimalRarity.Mythical) {
				m = 2f;
			}
			
			float rarityMultiplier = 1f;
			if (sellCount == 1) {
				rarityMultiplier = 1f;
			}
			else if (sellCount == 2) {
				rarityMultiplier = 1.5f;
			}
			else if (this.sellCount == 3) {
				rarityMultiplier = 2f;
			}
			
			float cm = RXRandom.Range(3f,4f);
			float unroundedVal = exploreCost * m * rarityMultiplier * cm;
			coins = RXMath.RoundUpToNearest(unroundedVal, 250);
		}
	}
	
	public override bool Start()
	{
		if (penData == null) {
			return false;
		}
		
		Core.cardManager.AddCard(new SellAnimalCard(this));
		return true;
	}
}
