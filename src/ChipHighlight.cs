/*
 * Shows a button sprite that blinks between a warm tint and white every 0.15 seconds, each
 * instance starting at a random offset so several highlights do not blink in step.
 */
using UnityEngine;

public class ChipHighlight : FContainer {
	
	public FButton button;
	public float timeOffset;

	public ChipHighlight() {
		AddChild(button = new FButton("Explore/ChipHighlight"));
		timeOffset = RXRandom.Float();
		
		ListenForUpdate(HandleUpdate);
	}

	void HandleUpdate() {
		button.sprite.color = ((Time.time + timeOffset) % 0.3f) < 0.15f ? new Color(0.95f, 0.85f, 0.55f) : Color.white;
	}
}
