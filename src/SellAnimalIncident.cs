/*
 * An incident that offers coins for selling one to three animals from a random built pen with more
 * than ten animals, shown through a SellAnimalCard. The price grows with the region's explore
 * cost, the rarity, the number sold and a random factor from 3 to 4. It is rounded up to a
 * multiple of 250.
 */
using System;
using UnityEngine;

public class SellAnimalIncident : Incident
{

	public PenData penData;
	public int sellCount;
	public int coins;
	
	public SellAnimalIncident() : base()
	{
		PenData pickedPen = null;
		
		if (Core.zooData.penDatas.Count == 0) {
			return;
		}
		
		int attempts = 0;

		while (pickedPen == null && attempts ++ < 10) {
			PenData candidate = RXRandom.GetRandomItem(Core.zooData.penDatas);
			if (candidate.buildTimer.ticksLeft <= 0 && candidate.count > 10) {
				// A pen also qualifies only if it is not over MAX_ANIMALS_PER_PEN or its animal
				// has some freed.
				if (candidate.count <= Config.MAX_ANIMALS_PER_PEN || candidate.animalData.GetFreedCount() > 0) {
					pickedPen = candidate;
				}
			}
		}
		
		penData = pickedPen;
    
		if (penData != null) {
			// The value 1 fills five of the seven entries; 2 and 3 fill one each.
			this.sellCount = (int)RXRandom.GetRandomItem(1, 1, 1, 1, 1, 2, 3);
			AnimalData animalData = penData.animalData;
			float exploreCost = animalData.region.GetExploreCost();
			
			float rarityMultiplier = 1f;
			if (animalData.rarity == AnimalRarity.Common) {
				rarityMultiplier = 1f;
			}
			else if (animalData.rarity == AnimalRarity.Rare) {
				rarityMultiplier = 1.5f;
			}
			else if (animalData.rarity == AnimalRarity.Mythical) {
				rarityMultiplier = 2f;
			}
			
			float countMultiplier = 1f;
			if (sellCount == 1) {
				countMultiplier = 1f;
			}
			else if (sellCount == 2) {
				countMultiplier = 1.5f;
			}
			else if (this.sellCount == 3) {
				countMultiplier = 2f;
			}
			
			float randomMultiplier = RXRandom.Range(3f,4f);
			// Example: explore cost 1000, Common, two animals and a factor of 3.2 give 1000 × 1 ×
			// 1.5 × 3.2 = 4800, rounded up to 5000.
			float unroundedVal = exploreCost * rarityMultiplier * countMultiplier * randomMultiplier;
			coins = RXMath.RoundUpToNearest(unroundedVal, 250);
		}
	}
	
	public override bool Start()
	{
		// With no pen found, false lets IncidentManager try another pick.
		if (penData == null) {
			return false;
		}
		
		Core.cardManager.AddCard(new SellAnimalCard(this));
		return true;
	}
}
