/*
 * Keeps the list of regions from Core.animalPedia.regions that have a garden. A region earns a
 * garden once any of its pens is full or any of its animals has been freed. The flag is stored on
 * the region, and a GardenTrophyCard is added when the garden is first earned. HandleAnimalChange
 * rechecks one region and rebuilds the list if that region has just qualified.
 */
using System.Collections.Generic;
using UnityEngine;

public class Gardener
{
	public List<RegionData> gardenRegions;
	
	public Gardener()
	{
	}

	public void Init()
	{
		SetupGardens();
	}
	
	public void SetupGardens()
	{
		// The list is rebuilt from scratch on every call, in region order.
		gardenRegions = new List<RegionData>();
		List<RegionData> regions = Core.animalPedia.regions;
		for (int i=0 ; i<regions.Count ; i++) {
			RegionData region = regions[i];
			
			bool hasGarden = region.HasGarden();
			
			//We want to re-check regions that haven't fully rejected the idea of gardens,
			//in case new animals are added.
			region.gardenIndex = -1;
			// Regions already flagged are kept without a recheck or a new card.
			if (!hasGarden) {
				bool canHaveGarden = UpdateRegionHasGarden(region);
				if (canHaveGarden) {
					hasGarden = true;
					HandleAddedGarden(region);
				}
			}
			
			if (hasGarden) {
				gardenRegions.Add(region);
			}
		}
	}

	/// <summary>
	/// On success this also sets the region's flag, so a later HasGarden call returns true.
	/// </summary>
	private bool UpdateRegionHasGarden(RegionData region)
	{
		List<PenData> penDatas = Core.zooData.GetPensForRegion(region);
		for (int i=0 ; i<penDatas.Count ; i++) {
			PenData penData = penDatas[i];

			//player requirements:
			//1. trained
			//2. release
			if (penData.count == Config.MAX_ANIMALS_PER_PEN || penData.animalData.GetFreedCount() > 0) {
				region.SetHasGarden(true);
				return true;
			}
		}
		return false;
	}
	
	private bool CheckRegion(RegionData region)
	{
		bool hasGarden = region.HasGarden();
		if (!hasGarden) {
			if (UpdateRegionHasGarden(region)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Only the changed animal's region is rechecked. The SetupGardens call after a new garden adds
	/// no second card, since that region is already flagged.
	/// </summary>
	public void HandleAnimalChange(AnimalData animal)
	{
		bool isNewGarden = CheckRegion(animal.region);
		if (isNewGarden) {
			HandleAddedGarden(animal.region);
			SetupGardens();
		}
	}

	private void HandleAddedGarden(RegionData region)
	{
		Core.cardManager.AddCard(new GardenTrophyCard(region), false);
	}
}
