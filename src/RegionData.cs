/*
 * Describes one region. Its constructor creates its theme and an empty weighted stockpile of
 * animals. AddAnimal puts each animal in three places: the stockpile (weighted by rarity), the
 * region's own list, and the global animal list. The explore cost grows with a per-region count
 * kept in Core.statsData. The garden and unlock flags are stored in player accounts, keyed by the
 * slug.
 */
using System;
using System.Collections.Generic;

public class RegionData {
	
	public string slug;
	public string title;
	public int index;
	
	public MusicSong song;
	
	public int aircraftCost;
	public int aircraftBuxCost;
	
	public int baseExploreCost;
	public int maxExploreCost;
	public int exploreCostIncrement;
	
	public RegionTheme theme;
	
	public RXStockpile<AnimalData> stockpile;
	public List<AnimalData> animalDatas = new List<AnimalData>();
	
	public AircraftData aircraft;
	
	/// <summary>
	/// Stays -1 until a garden index is assigned.
	/// </summary>
	public int gardenIndex = -1;
	
	public string newspaperTitle;
	public string newspaperPath;
	public string newspaperAuthor;
	public string newspaperAuthPronoun;
	public string specialWord = string.Empty;
	
	public Tier tier;
	
	public RegionData(string slug, string title) {
		this.slug = slug;
		this.title = title;
		
		theme = new RegionTheme(this);
		stockpile = new RXStockpile<AnimalData>();
	}
	
	/// <summary>
	/// The plural title is the title with "s" added, and all four sprites are looked up under
	/// "Region/&lt;slug&gt;/...".
	/// </summary>
	public AnimalData AddAnimal(string animalSlug, string title, AnimalRarity rarity) {
		AnimalData animalData = new AnimalData();
		
		animalData.region = this;
		animalData.slug = animalSlug;
		animalData.title = title;
		animalData.titlePlural = title + "s";
		animalData.titleShort = title;
		animalData.rarity = rarity;
		
		animalData.smallElement = Futile.atlasManager.GetElementWithName("Region/" + this.slug + "/animals/" + animalSlug);
		animalData.smallSleepElement = Futile.atlasManager.GetElementWithName("Region/" + this.slug + "/animals_sleep/" + animalSlug);
		animalData.bigElement = Futile.atlasManager.GetElementWithName("Region/" + this.slug + "/animals_big/" + animalSlug);
		animalData.bigSleepElement = Futile.atlasManager.GetElementWithName("Region/" + this.slug + "/animals_big_sleep/" + animalSlug);
		
		// Visitors can say the upper-case title, with or without "!".
		animalData.SetVisitorStrings(new string[]{title.ToUpper(), title.ToUpper() + "!"});
		
		this.stockpile.AddItem(animalData, rarity.weight);
		this.animalDatas.Add(animalData);
		
		// The count is read before the Add, so it equals the new animal's position in the global
		// list. For example, the third animal added anywhere gets 2.
		animalData.allIndex = Core.animalPedia.allAnimals.Count;
		Core.animalPedia.allAnimals.Add(animalData);
		
		return animalData;
	}
	
	/// <summary>
	/// Linear search that returns the first animal with a matching slug, or null if none matches.
	/// </summary>
	public AnimalData GetAnimal(string slug) {
		for (int i = 0; i < this.animalDatas.Count; i++) {
			if (this.animalDatas[i].slug == slug) {
				return this.animalDatas[i];
			}
		}

		return null;
	}
	
	public void PurchaseRescueTrip() {
		// The cost is taken before the count goes up, so this trip is charged at the old price and
		// the next one costs one increment more.
		Core.accountant.ModifyCoins(-this.GetExploreCost(), "exCost_"+this.slug);
		Core.statsData.ModifyStat("exCount_"+this.slug, 1);
	}
	
	public int GetExploreCost() {
		// A negative stored count is treated as 0. With base 100, increment 50 and max 300, a
		// count of 3 costs min(300, 250) = 250, and a count of 7 is capped at 300.
		var count = Math.Max(0, Core.statsData.GetStat("exCount_"+this.slug));
		return Math.Min(maxExploreCost, baseExploreCost + count * exploreCostIncrement);
	}
	
	public void HandleNoAnimalsOrBuxFound() {
		// Undoes the count increase from PurchaseRescueTrip, so the next price drops back. The
		// coins spent are not returned here.
		Core.statsData.ModifyStat("exCount_"+this.slug, -1);
	}
	
	/// <summary>
	/// Returns a new list in the order the animals were added; it is empty if none match.
	/// </summary>
	public List<AnimalData> GetAnimalsWithRarity(AnimalRarity rarity) {
		List<AnimalData> list = new List<AnimalData>();
		for(int i = 0; i < this.animalDatas.Count; i++) {
			if (this.animalDatas[i].rarity == rarity) {
				list.Add(this.animalDatas[i]);
			}
		}
		return list;
	}
	
	public bool HasGarden() {
		// A missing key reads as 0, so a region with no saved flag has no garden.
		return Core.playerData.trophyAccounts.Get("hasGarden_"+this.slug) > 0;
	}
	
	public void SetHasGarden(bool hasGarden) {
		Core.playerData.trophyAccounts.Set("hasGarden_"+this.slug, hasGarden ? 1 : 0);
	}
	
	public bool HasBeenUnlocked() {
		// A region counts as unlocked only when its stored value is above 0.
		return Core.playerData.unlockedRegionAccounts.Get(this.slug) > 0;
	}
}
