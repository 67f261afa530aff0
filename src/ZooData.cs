using System;
using System.Collections.Generic;

/// <summary>
/// The zoo's pens, saved by animal slug in the global data, and the counts read from them.
/// </summary>
public class ZooData : ManageableData
{
	public List<PenData> penDatas = new List<PenData>();

	public ZooData() : base("zoo")
	{
	}

	public override void InitDefault()
	{
		penDatas.Clear();
	}

	public override void InitWithJSON(Dictionary<string, object> dict)
	{
		penDatas.Clear();
		foreach (object o in (List<object>)dict["pens"]) {
			Dictionary<string, object> penDict = (Dictionary<string, object>)o;
			AnimalData animal = Core.animalPedia.GetAnimalWithSlug(penDict["slug"].ToString());
			PenData penData = new PenData(animal, Convert.ToInt32(penDict["count"]));
			penData.InitWithJSON(penDict);
			penDatas.Add(penData);
		}
	}

	public override Dictionary<string, object> GetJSON()
	{
		List<object> pens = new List<object>();
		foreach (PenData penData in penDatas) {
			pens.Add(penData.GetJSON());
		}
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict["pens"] = pens;
		return dict;
	}

	public PenData GetPenForAnimal(AnimalData animal)
	{
		return penDatas.Find(p => p.animalData == animal);
	}

	public List<PenData> GetPensForRegion(RegionData region)
	{
		return penDatas.FindAll(p => p.animalData.region == region);
	}

	/// <summary>
	/// A new animal gets a pen that first builds, then starts awake.
	/// </summary>
	public void AddAnimalToZoo(AnimalData animal)
	{
		PenData penData = GetPenForAnimal(animal);
		if (penData != null) {
			penData.count++;
		} else {
			penData = new PenData(animal, 1);
			penData.buildTimer.ticksLeft = animal.buildTicks;
			penData.awakeTimer.ticksLeft = penData.levelMaxAwakeTicks;
			penDatas.Add(penData);
		}
		LeaderboardManager.SubmitTotalAnimals(GetZooAnimalCount());
		Core.paperboy.UpdateReviewForRegion(animal.region);
		Core.gardener.HandleAnimalChange(animal);
	}

	/// <summary>
	/// A pen left with no animals goes.
	/// </summary>
	public void RemoveAnimalFromPen(PenData penData, int numAnimals)
	{
		penData.count -= numAnimals;
		if (penData.count <= 0) {
			penDatas.Remove(penData);
		}
	}

	public int GetZooAnimalCount()
	{
		return CountAnimals(penDatas);
	}

	public int GetAnimalCountForRegion(RegionData region)
	{
		return CountAnimals(GetPensForRegion(region));
	}

	private int CountAnimals(List<PenData> pens)
	{
		int total = 0;
		foreach (PenData penData in pens) {
			total += penData.count;
		}
		return total;
	}

	public int GetMaxAnimalCountForRegion(RegionData region)
	{
		return region.animalDatas.Count * Config.MAX_ANIMALS_PER_PEN;
	}

	public int GetZooFreedCount()
	{
		return CountFreed(Core.animalPedia.allAnimals);
	}

	public int GetFreedCountForRegion(RegionData region)
	{
		return CountFreed(region.animalDatas);
	}

	private int CountFreed(List<AnimalData> animals)
	{
		int total = 0;
		foreach (AnimalData animal in animals) {
			total += animal.GetFreedCount();
		}
		return total;
	}

	/// <summary>
	/// The zoo, and so its bus, is funky once every region has its garden.
	/// </summary>
	public bool CheckIfFunky()
	{
		return Core.animalPedia.regions.TrueForAll(r => r.HasGarden());
	}
}
