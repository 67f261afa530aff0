/*
 * A collidable fountain that loops through three atlas frames. HandleAdded registers it for
 * per-frame updates, and Update then moves to the next frame every 6 rendered frames.
 */
using UnityEngine;
using System.Collections.Generic;

public class FountainEntity : CollidableEntity
{
    public int frame;

    /// <summary>
    /// The first entry is the element the base constructor already loaded, so frame 0 matches the
    /// starting art.
    /// </summary>
    public FAtlasElement[] frameElements;

	public FountainEntity (EntityArea entityArea, float startX, float startY) : base(new CollidableData("Region/Entrance/fountain/fountain_0", new RXRect(-15.0f, -3.0f, 30.0f, 15.0f)), entityArea, startX, startY)
	{
		this.frame = 0;

		this.frameElements = new FAtlasElement[]
		{
			Futile.atlasManager.GetElementWithName("Region/Entrance/fountain/fountain_0"),
			Futile.atlasManager.GetElementWithName("Region/Entrance/fountain/fountain_1"),
			Futile.atlasManager.GetElementWithName("Region/Entrance/fountain/fountain_2")
		};
	}

	public override void Update ()
	{
		base.Update ();

		// The null check matters because the base constructor calls Update before this constructor
		// assigns frameElements.
		if(this.frameElements != null && Time.frameCount % 6 == 0)
		{
			// With three frames the index cycles 0, 1, 2, 0.
			this.frame = (this.frame + 1) % this.frameElements.Length;

			this.mainSprite.element = this.frameElements[this.frame];
		}
	}

	public override void HandleAdded ()
	{
		base.HandleAdded ();
		
		this.entityArea.entitiesToUpdate.Add(this);
	}
	
	public override void HandleRemoved ()
	{
		base.HandleRemoved ();
		
		this.entityArea.entitiesToUpdate.Remove(this);
	}
}
