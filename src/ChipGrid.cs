/*
 * Builds and animates the scratch board for a rescue trip. The constructor copies the page's
 * region, theme and asset path, and sizes a cols by rows grid from config. Show then creates the
 * border and every chip, scatters decorative collidables, and attaches the page's tokens to their
 * chips. HandleChipTap spends one of the page's scratches to uncover a tapped chip. Reveal later
 * uncovers the remaining animal tokens and Bux1 coin tokens. Show must run before either of them,
 * because it is what fills the chips array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChipGrid : FContainer {

public RegionData region;
public RegionTheme theme;

public string basePath;
public ScratchPage scratchPage;

public int cols;
public int rows;
public int chipCount;
public float chipPadding = 1.0f;

public float chipSize;
public float width;
public float height;

public FSliceSprite border;
public Chip[] chips;

public ChipGrid(ScratchPage scratchPage) {
	
	this.scratchPage = scratchPage;
	
	region = scratchPage.region;
	theme = scratchPage.theme;
	
	basePath = scratchPage.basePath;
	
	cols = Config.CHIP_GRID_COLS;
	rows = Config.CHIP_GRID_ROWS;
	chipCount = cols * rows;
	
	chipSize = Config.CHIP_SIZE;
	width = cols * chipSize;
	height = rows * chipSize;
	
}

public void Show(float delay) {
	
	this.scale = 0.3f;
	this.alpha = 0.0f;
	
	Go.to(this, 0.3f, new TweenConfig().floatProp("alpha", 1f).setDelay(delay).setEaseType(EaseType.Linear));
	Go.to(this, 0.5f, new TweenConfig().floatProp("scale", 1f).setDelay(delay).setEaseType(EaseType.BackOut));
	
	// The border is 3 units wider and taller than the grid, and its center slice is removed so
	// that only the frame is drawn.
	AddChild(border = new FSliceSprite(basePath + "OuterGridLine", width + 3, height + 3, 1, 1, 1, 1));
	border.shouldRemoveCenterSlice = true;
	border.SetPosition(-0.5f, 0.5f);
	border.alpha = 0.0f;
	Go.to(border, 0.5f, new TweenConfig().floatProp("alpha", 1f).setDelay(delay + 0.5f));
	
	FXPlayer.RescueStart(scratchPage.region, delay);
	
	// Chips are stored row by row, so the chip at col, row lives at index row * cols + col; the
	// collidable and token lookups below rely on this.
	chips = new Chip[cols * rows];
	
	int i = 0;
	for (int row = 0; row < rows; row++) {
		for (int col = 0; col < cols; col++) {
			Chip chip = new Chip(this, col, row, i);
			chip.SetPosition(GetChipPosition(col, row));
			this.AddChild(chip);
			
			// let's create an index that goes from the lower-left, up..
			// and then over to the top-right
			int revealIndex = (rows - 1 - row) * cols + col;
			
			// Chips pop in 0.04 s apart in revealIndex order. In a 5 by 5 grid, row 4 col 0 gets
			// index 0 and starts at delay, while row 0 col 4 gets index 24 and starts 0.96 s
			// later.
			chip.scale = 0.5f;
			chip.alpha = 0.0f;
			Go.to(chip, 0.05f, new TweenConfig()
				.floatProp("alpha", 1f)
				.setDelay(delay + 0.04f * revealIndex)
				.setEaseType(EaseType.Linear));
			Go.to(chip, 0.25f, new TweenConfig()
				.floatProp("scale", 1f)
				.setDelay(delay + 0.04f * revealIndex)
				.setEaseType(EaseType.BackOut));
			
			chips[i] = chip;
			i++;
			
		}
	}
	
	// Half the chips, rounded to nearest with halves going to even, get a collidable sprite: 25
	// chips gives 12.5, which rounds to 12.
	int numCollidables = Mathf.RoundToInt(chipCount * 0.5f);
	
	// collidables are things like fish in the ocean, or acorns in the forest
	
	int numTries = 0;
	
	// Cells that already hold a collidable are skipped, and at most 100 random tries are made, so
	// fewer collidables than planned may be placed.
	while (numCollidables > 0 && numTries++ < 100) {
		int col = RXRandom.Range(0, cols);
		int row = RXRandom.Range(0, rows);
		
		Chip chip = chips[row * cols + col];
		
		if (!chip.doesHaveCollidable) {
			chip.doesHaveCollidable = true;
			
			CollidableData collidable = RXRandom.GetRandomItem(theme.collidables);
			
			FSprite sprite = new FSprite(collidable.spritePath);
			chip.frontButton.AddChild(sprite);
			
			numCollidables--;
			
		}
		
	}
	
	// Each token goes onto the chip at its row and column, which must lie inside the grid or the
	// array index is out of range.
	List<Token> tokens = scratchPage.scratchData.tokens;
	for (int tk = 0; tk < tokens.Count; tk++) {
		Token token = tokens[tk];
		chips[token.row * cols + token.col].token = token;
	}
	
	this.ListenForUpdate(HandleUpdate);
	
}

/// <summary>
/// Returns a cell's center with the grid centered on the origin. For example, with chipSize 20 in a
/// 5 by 5 grid (width and height 100), col 0 row 0 sits at (-40, -40) and col 4 row 4 at (40, 40).
/// </summary>
public Vector2 GetChipPosition(int col, int row) {
	return new Vector2(-height/2 + (col*chipSize) + chipSize/2,
		-width/2 + (row*chipSize) + chipSize/2);
}


private void HandleUpdate() {
	
}

/// <summary>
/// A collectable chip is only collected when config allows manual collection. Any other chip either
/// spends a scratch to uncover itself or goes to the page's out-of-scratches handler, and in both
/// of those cases the page then shows the scratch number for the chip.
/// </summary>
public void HandleChipTap(Chip chip) {
	
	if (chip.canBeCollected) {
		if (Config.CAN_MANUALLY_COLLECT_TOKENS) {
			scratchPage.CollectToken(chip.token);
		}
	} else {
	
	if (scratchPage.scratchCount > 0) {
		FXPlayer.RescueTileTap();
		
		// Set first so that Reveal skips this chip later.
		chip.hasBeenRevealed = true;
		
		scratchPage.UseScratch();
		
		chip.ShowToken();
		
		chip.frontButton.RemoveFromContainer();
		
		Vector2 pos = chip.LocalToOther(Vector2.zero, Core.sectionEffectManager);
		Core.sectionEffectManager.ShowParticleBurst(pos.x, pos.y, 10, basePath + "ChipFrontHighlight", new Color[]{Color.white});
		
		scratchPage.HandleFoundToken(chip.token);
	} else {
		scratchPage.HandleOutOfScratchesTap();
	}
	
	scratchPage.ShowScratchNumber(chip);

	}
	
}

/// <summary>
/// Uncovers each unrevealed chip holding an animal token, with its background at half opacity, or a
/// Bux1 coin token, at 0.6 opacity. Other coin types and chips without a token stay covered.
/// </summary>
public void Reveal() {
    
    FXPlayer.RescueRevealGrid();
		
	// show all locked tokens
	int numChips = chips.Length;
	for (int i = 0; i < numChips; i++) {
		Chip chip = chips[i];
		if (!chip.hasBeenRevealed && chip.token is AnimalToken) {
			chip.ShowToken();
			chip.frontButton.RemoveFromContainer();
			AnimalToken token = chip.token as AnimalToken;
			token.bgSprite.alpha = 0.5f;
			
			Vector2 pos = chip.LocalToOther(Vector2.zero, Core.sectionEffectManager);
			Core.sectionEffectManager.ShowParticleBurst(pos.x, pos.y, 10, basePath + "ChipFrontHighlight", new Color[]{Color.white});
		} else if (!chip.hasBeenRevealed && chip.token is CoinToken) {
			CoinToken token = chip.token as CoinToken;
			if (token.coinType == CoinType.Bux1) {
				chip.ShowToken();
				chip.frontButton.RemoveFromContainer();
				token.alpha = 0.6f;
				
				Vector2 pos = chip.LocalToOther(Vector2.zero, Core.sectionEffectManager);
				Core.sectionEffectManager.ShowParticleBurst(pos.x, pos.y, 10, basePath + "ChipFrontHighlight", new Color[]{Color.white});
			}
		}
	}
    
}

public void Close() {
}

}
