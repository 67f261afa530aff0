/*
 * Describes one obstacle as a sprite path and an RXRect, plus an anchor, an offset and a
 * draw-at-back flag. Each setter returns the same instance, so calls can be chained right after
 * construction.
 */
using UnityEngine;

public class CollidableData {
	
	public string spritePath;
	public RXRect rect;
	public bool shouldBeAtBack;
	
	/// <summary>
	/// By default the anchor is centred horizontally and sits one tenth of the way up.
	/// </summary>
	public Vector2 anchor = new Vector2(0.5f, 0.1f);
	public Vector2 offset = new Vector2(0,0);

	/// <summary>
	/// A collidable built without a sprite gets string.Empty as its path.
	/// </summary>
	public CollidableData(RXRect rect) : this(string.Empty, rect) {
	}
	
	public CollidableData(string path, RXRect rect) {
		this.spritePath = path;
		this.rect = rect;
	}
	
	public CollidableData SetShouldBeAtBack(bool shouldBeAtBack) {
		this.shouldBeAtBack = shouldBeAtBack;
		return this;
	}
	
	public CollidableData SetAnchor(float anchorX, float anchorY) {
		this.anchor = new Vector2(anchorX, anchorY);
		return this;
	}
	
	public CollidableData SetOffset(float x, float y) {
		this.offset = new Vector2(x, y);
		return this;
	}
}
