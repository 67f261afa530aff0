/*
 * A static decoration made of a main sprite anchored at its bottom edge and an optional shadow,
 * placed in the y-sorted and shadow containers. Update positions both sprites, though this class
 * does not add itself to entitiesToUpdate.
 */
using UnityEngine;

public class SpriteEntity : Entity
{
	public FSprite mainSprite;
	public FSprite shadowSprite;
	
	/// <summary>
	/// This overload passes an empty shadow name, which means no shadow.
	/// </summary>
	public SpriteEntity (string elementName, EntityArea entityArea, float startX, float startY) : this(elementName, string.Empty, entityArea, startX, startY)
	{
		
	}
	
	public SpriteEntity (string elementName, string shadowElementName, EntityArea entityArea, float startX, float startY) : base(entityArea, startX, startY)
	{
		this.mainSprite = new FSprite(elementName);
		this.mainSprite.anchorY = 0.0f;
		
		if(shadowElementName != string.Empty)
		{
			this.shadowSprite = new FSprite(shadowElementName);
			// The shadow is 10% wider than the main sprite.
			this.shadowSprite.width = this.mainSprite.localRect.width * 1.1f;
		}
	}
	
	public override void HandleAdded ()
	{
		base.HandleAdded ();
		
		this.entityArea.sortYContainer.AddChild(this.mainSprite);
		
		if(this.shadowSprite != null)
		{
			this.entityArea.shadowContainer.AddChild(this.shadowSprite);
		}
	}
	
	public override void Update ()
	{
		this.mainSprite.SetPosition(this.x, this.y);
		
		if(this.shadowSprite != null)
		{
			this.shadowSprite.SetPosition(this.x, this.y);
		}
	}
	
	public override void HandleRemoved ()
	{
		base.HandleRemoved ();
		
		this.mainSprite.RemoveFromContainer();
		
		if(this.shadowSprite != null)
		{
			this.shadowSprite.RemoveFromContainer();
		}
	}
}
