/*
 * Represents a single cell of a ChipGrid, drawn as a background sprite under a tappable front
 * button, with taps forwarded to the grid. ShowToken places the chip's token, if it has one, and
 * pops it in. Setting canBeCollected to true adds a blinking ChipHighlight that fades in and also
 * forwards presses to the grid; setting it to false fades the highlight out and drops it.
 */
using UnityEngine;

public class Chip : FContainer {
	public ChipGrid grid;
	public int col;
	public int row;
	public int index;
	public FSprite bgSprite;
	public FButton frontButton;
	public bool doesHaveCollidable;
	public Token token;
	public bool hasBeenRevealed;
	public bool hasBeenCollected;
	bool _canBeCollected;
	public ChipHighlight highlight;

	public Chip(ChipGrid grid, int col, int row, int index) {
		this.grid = grid;
		this.col = col;
		this.row = row;
		this.index = index;

		bgSprite = new FSprite(grid.basePath + "ChipBG");
		AddChild(bgSprite);
		bgSprite.SetPosition(-0.5f, 0.5f);

		frontButton = new FButton(grid.basePath + "ChipFront", grid.basePath + "ChipFrontHighlight");
		AddChild(frontButton);
		frontButton.SignalRelease += HandleButtonTap;
	}

	void HandleButtonTap(FButton button) {
		grid.HandleChipTap(this);
	}
	
	public void ShowToken() {
		if(token == null) return;
		token.ShowOnChip(this);
		
		// Index 1 puts the token just above bgSprite, which was added first, and below the front
		// button.
		AddChildAtIndex(token, 1);
		
		token.scale = 0;
		Go.to(token, 0.3f, new TweenConfig().scaleXY(1).backOut());
	}

	void UpdateCanBeCollected() {
		if(canBeCollected) {
			if(highlight == null) {
				AddChild(highlight = new ChipHighlight());
				highlight.SetPosition(bgSprite.GetPosition());
				highlight.alpha = 0;
				Go.to(highlight, 0.3f, new TweenConfig().floatProp("alpha", 0.95f));
				
				highlight.button.SignalPress += HandleButtonTap;
			}
		} else {
			if(highlight != null) {
				// Pending fade-in tweens are stopped first so they cannot fight the fade-out. The
				// old highlight removes itself when its fade finishes, and the reference is
				// cleared so a later true creates a fresh highlight.
				Go.killAllTweensWithTarget(highlight);
				Go.to(highlight, 0.2f, new TweenConfig().floatProp("alpha", 0).removeWhenComplete());
				
				highlight.button.SignalPress -= HandleButtonTap;
				
				highlight = null;
			}
		}
	}

	public bool canBeCollected {
		get {
			return _canBeCollected;
		}
		set {
			// Only a real change of value acts, so repeated sets do not stack highlights or fades.
			if(_canBeCollected != value) {
				_canBeCollected = value;
				UpdateCanBeCollected();
			}
		}
	}
}
