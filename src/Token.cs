/*
 * Tokens are items at a column and row that get their visuals only when ShowOnChip attaches them
 * to a chip. An animal token marks its chip with a dark, translucent copy of the animal. A coin
 * token leaves no mark.
 */
using System.Collections.Generic;
using UnityEngine;

public class Token : FContainer {
	public int col;
	public int row;
	public Chip chip;

	public Token(int col, int row) {
		this.col = col;
		this.row = row;
	}

	public virtual void ShowOnChip(Chip chip) {
		this.chip = chip;
	}

	public virtual void MarkChip() {
	}
}


public class AnimalToken : Token {
	public List<AnimalToken> connectedTokens;
	public AnimalData animal;
	public FSprite bgSprite;
	public TokenAnimal tokenAnimal;

	public AnimalToken(AnimalData animal, int col, int row) : base(col, row) {
		this.animal = animal;
	}

	public override void ShowOnChip(Chip chip) {
		this.chip = chip;
		AddChild(bgSprite = new FSprite("Explore/TokenBG_" + animal.rarity.name));
		AddChild(tokenAnimal = new TokenAnimal(animal, 0.5f));
	}

	public override void MarkChip() {
		FSprite sprite = new FSprite(animal.bigElement);
		sprite.color = Color.black;
		sprite.alpha = 0.3f;
		chip.AddChild(sprite);
	}
}

public class CoinToken : Token {
	public CoinType coinType;
	public FSprite coinSprite;

	public CoinToken(CoinType coinType, int col, int row) : base(col, row) {
		this.coinType = coinType;
	}

	public override void ShowOnChip(Chip chip) {
		this.chip = chip;
		AddChild(coinSprite = new FSprite("Collectibles/TipCoin" + coinType.name));
		// The Bux1 coin art is nudged 1 unit left.
		if (coinType == CoinType.Bux1) coinSprite.x -= 1;
	}

	public override void MarkChip() {
	}
}
