/*
 * An incident that picks a random built pen with more than three animals and offers coins for it
 * through a HappyEventCard. The amount is half the region's explore cost, scaled by rarity and
 * rounded up to a multiple of 250.
 */
using UnityEngine;

public class HappyEventIncident : Incident
{
	
	public PenData penData;
	public int coins;
	
	public HappyEventIncident() : base()
	{
		PenData startPen = null;
		
		if (Core.zooData.penDatas.Count == 0) {
			return;
		}
		
		int attempts = 0;

		// Up to 10 random tries; if none fits, penData stays null, Start returns false, and
		// IncidentManager makes another pick.
		while (startPen == null && attempts ++ < 10) {
			PenData pen = RXRandom.GetRandomItem(Core.zooData.penDatas);
			if (pen.buildTimer.ticksLeft <= 0 && pen.count > 3) {
				startPen = pen;
			}
		}
		
		penData = startPen;
    
		if (penData != null) {
			AnimalData animalData = penData.animalData;
			float exploreCost = animalData.region.GetExploreCost();
			
			// Rarities other than the three checked keep a multiplier of 1.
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
			
			float unroundedVal = exploreCost * rarityMultiplier * 0.5f;
			// Example: explore cost 700 and Rare give 700 × 1.5 × 0.5 = 525, rounded up to 750.
			coins = RXMath.RoundUpToNearest(unroundedVal, 250);
		}
	}
	
	public override bool Start()
	{
		if (penData == null) {
			return false;
		}
		
		Core.cardManager.AddCard(new HappyEventCard(this));
		return true;
	}
}
