/*
 * Grades each region like a newspaper review, based on how full its pens are, and writes review
 * quotes. Scores are cached per region in regionReviewScores, filled by Init and changed by
 * UpdateReviewForRegion, which adds a NewspaperCard only when the grade goes up. A quote joins a
 * random header with either a positive remark about a well-kept animal or a suggestion about a
 * sparse one.
 */
using System;
using System.Collections.Generic;

public class Paperboy
{
	/// <summary>
	/// Looking up a region that Init has not added throws KeyNotFoundException through the
	/// dictionary indexer.
	/// </summary>
	public Dictionary<RegionData, ReviewScore> regionReviewScores = new Dictionary<RegionData, ReviewScore>();

	public Paperboy()
	{
		ReviewScore.CreateStrings();
	}

	public static ReviewScore CalcReviewScoreForRegion(RegionData regionData)
	{
		float percent = CalcRegionPercentComplete(regionData);

		ReviewScore score = ReviewScore.F;
		// The loop relies on ScoreRankings being ordered by rising completionPercent. It keeps the
		// last ranking reached and stops at the first one above percent; if none is reached, F
		// stays.
		for (int c=ReviewScore.ScoreRankings.Count, i=0 ; i<c ; i++) {
			ReviewScore rankedScore = ReviewScore.ScoreRankings[i];
			if (percent >= rankedScore.completionPercent) {
				score = rankedScore;
			} else {
				break;
			}
		}

		return score;
	}

	public static float CalcRegionPercentComplete(RegionData regionData)
	{
		float percent = 0;
		int max = Core.zooData.GetMaxAnimalCountForRegion(regionData);
		int count = Core.zooData.GetAnimalCountForRegion(regionData);
		if (max > 0) {
			// Example: 12 animals out of 20 possible gives 0.6; a region with no possible animals
			// reads as 0.
			percent = (float)count / (float)max;
		}

		return percent;
	}

	public void Init() {
		DZDebug.Log ("init peebee");
		for (int c=Core.animalPedia.regions.Count, i=0 ; i<c ; i++) {
			RegionData regionData = Core.animalPedia.regions[i];
			ReviewScore score = CalcReviewScoreForRegion(regionData);
			regionReviewScores[regionData] = score;
			DZDebug.Log("Paperboy init - Region "+regionData.slug+" current paper score = "+score.scoreStr);
		}
	}

	public ReviewScore GetReviewScoreForRegion(RegionData regionData)
	{
		return regionReviewScores[regionData];
	}

	public string GetReviewQuoteForRegion(RegionData regionData, ReviewScore score)
	{
		string regionTitle = regionData.title;

		string animalTitle = string.Empty;
		string animalTitlePlural = string.Empty;

		string quote = "Grade: "+score.scoreStr+"\n\"" + score.headers.GetRandomItem() + " ";

		int penAnimalCount = 0;

		//so first figure out an animal to pick.
		List<PenData> penDatas = Core.zooData.GetPensForRegion(regionData);
		List<AnimalData> animalDatas = new List<AnimalData>(regionData.animalDatas);
		Dictionary<AnimalData, int> animalCounts = new Dictionary<AnimalData, int>();
		for (int c=animalDatas.Count, i=0 ; i<c ; i++) {
			AnimalData animalData = animalDatas[i];
			PenData penData = Core.zooData.GetPenForAnimal(animalData);
			if (penData == null) {
				animalCounts[animalData] = 0;
			} else {
				animalCounts[animalData] = penData.count;
			}
		}

		// Sorted by how many of each animal are in pens, fewest first; an animal with no pen
		// counts as 0.
		animalDatas.Sort(delegate(AnimalData a, AnimalData b) {
			return animalCounts[a] - animalCounts[b];
		}
		);

		float positiveChance = RXRandom.Float();
		int animalIndex = -1;

		// In this branch the animal comes from the end of the list, among up to three of the
		// best-kept animals, limited by how many pens the region has. An A+ grade always takes the
		// other branch to choose its animal.
		if (positiveChance < 0.5f && score != ReviewScore.APlus) {
			int count = Math.Min(3, penDatas.Count);
			
			animalIndex = animalDatas.Count-1 - RXRandom.Int(count);
			animalTitle = animalDatas[animalIndex].title;
			animalTitlePlural = animalDatas[animalIndex].titlePlural;
		} else {

			// Otherwise the animal comes from the start of the list, the least kept. The range is
			// limited to three and to the number of the region's pens that are not full.
			int candidateCount = 0;
			for (int c=penDatas.Count, i=0 ; i<c ; i++) {
				if (penDatas[i].count < Config.MAX_ANIMALS_PER_PEN) {
					candidateCount ++;
				}
			}

			int count = Math.Min(3, candidateCount);
			animalIndex = RXRandom.Int(count);
			animalTitle = animalDatas[animalIndex].title;
			animalTitlePlural = animalDatas[animalIndex].titlePlural;
		}

		AnimalData pickedAnimalData = animalDatas[animalIndex];
		PenData pickedPenData = Core.zooData.GetPenForAnimal(pickedAnimalData);

		if (pickedPenData == null) {
			penAnimalCount = 0;
		} else {
			penAnimalCount = pickedPenData.count;
		}

		// The text uses the same draw as the animal choice. So an A+ with a draw below 0.5 still
		// gets a positive remark, about an animal chosen from the low end.
		if (positiveChance < 0.5f) {
			quote += score.positives.GetRandomItem();
		} else if (penAnimalCount == 0) {
			// The picked animal has no pen, so it gets the generic suggestion instead of a
			// grade-specific one.
			quote += ReviewScore.GenericSuggestion;
		} else {
			quote += score.suggestions.GetRandomItem();
		}
		
		// Placeholders are filled in: [r] with the region title, [a] and [as] with the animal's
		// singular and plural titles.
		quote = quote.Replace("[r]", regionTitle);
		quote = quote.Replace("[a]", animalTitle);
		quote = quote.Replace("[as]", animalTitlePlural);
		
		quote += "\"\n- "+regionData.newspaperAuthor;

		return quote;
	}

	public void UpdateReviewForRegion(RegionData regionData)
	{
		ReviewScore score = CalcReviewScoreForRegion(regionData);
		ReviewScore oldScore = regionReviewScores[regionData];
		// Only a rise in completionPercent is announced; a drop is stored without a card.
		if (score.completionPercent > oldScore.completionPercent) {
			DZDebug.Log("Paperboy UpdateReviewForRegion '"+regionData.slug+"' - Score is new ("+score.scoreStr+"). Update and notify player!");
			regionReviewScores[regionData] = score;
			
			Core.cardManager.AddCard(new NewspaperCard(regionData, oldScore, score));
		} else if (oldScore != score) {
			regionReviewScores[regionData] = score;
		}
	}
}
