using System.Collections.Generic;
using System.Linq;

/// <summary>
/// What one rescue trip hides: up to three animals (the first a common one, the others drawn by
/// rarity weight), each pattern placed on the grid without overlap with its tokens linked, one bux
/// and a share of the trip's price in coins on the cells left.
/// </summary>
public class ScratchData
{
	public List<Token> tokens = new List<Token>();
	public List<AnimalData> animals = new List<AnimalData>();

	public ScratchData(RegionData region)
	{
		int cols = Config.CHIP_GRID_COLS;
		int rows = Config.CHIP_GRID_ROWS;
		List<int> free = Enumerable.Range(0, cols * rows).ToList();

		AnimalData animal = RXRandom.GetRandomItem(region.GetAnimalsWithRarity(AnimalRarity.Common));
		for (int tries = 0; animals.Count < 3 && tries < 100; tries++, animal = region.stockpile.GetRandomItem()) {
			List<ColRow> cells = animal.tokenPattern.colRows;
			List<int> spots = Enumerable.Range(0, cols * rows).Where(s => cells.All(c => s % cols + c.col < cols && free.Contains(s + c.row * cols + c.col))).ToList();
			if (animals.Contains(animal) || spots.Count == 0) continue;

			int spot = RXRandom.GetRandomItem(spots);
			List<AnimalToken> linked = cells.Select(c => new AnimalToken(animal, spot % cols + c.col, spot / cols + c.row)).ToList();
			foreach (AnimalToken token in linked) {
				token.connectedTokens = linked;
				free.Remove(token.row * cols + token.col);
			}
			tokens.AddRange(linked);
			animals.Add(animal);
		}

		// Coins go on shuffled free cells after the one bux; DenomMaker may give more coins than cells.
		free = free.OrderBy(i => RXRandom.Float()).ToList();
		int[] denoms = CoinType.allCoinTypes.Where(t => t.coins > 0).Select(t => t.coins).ToArray();
		List<CoinType> coinTypes = DenomMaker.GetDenoms(denoms, region.baseExploreCost / 4, 6).Select(d => CoinType.allCoinTypes.First(t => t.coins == d)).ToList();
		coinTypes.Insert(0, CoinType.Bux1);
		for (int i = 0; i < coinTypes.Count && i < free.Count; i++) {
			tokens.Add(new CoinToken(coinTypes[i], free[i] % cols, free[i] / cols));
		}
	}
}
