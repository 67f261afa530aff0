/*
 * A static obstacle made of an optional sprite and a hit rectangle, which it registers with the
 * entity area as a blocking rect. The constructor copies the data's rect and calls Update once to
 * place the sprite and the rect at the start position. HandleAdded and HandleRemoved add and
 * remove both, and GoToMode only tints the sprite.
 */
using UnityEngine;

public class CollidableEntity : Entity
{
	public CollidableData collidableData;
	
	public FSprite mainSprite;
	public RXRect hitRect;
	
	public float offsetX;
	public float offsetY;
	
	public CollidableEntity (CollidableData collidableData, EntityArea entityArea, float startX, float startY) : base(entityArea, startX, startY)
	{
		this.collidableData = collidableData;
		
		// An empty spritePath gives an invisible blocker: mainSprite stays null, and every later
		// use of the sprite checks for null.
		if(collidableData.spritePath != string.Empty)
		{
			this.mainSprite = new FSprite(collidableData.spritePath);
			this.mainSprite.SetAnchor(collidableData.anchor);
		}
		
		this.offsetX = collidableData.offset.x;
		this.offsetY = collidableData.offset.y;
		
		// Cloned so the rect in the shared data keeps its relative offsets, which Update uses to
		// rebuild this copy's position.
		this.hitRect = collidableData.rect.Clone();
		
		// HandleAdded here does not join entitiesToUpdate, so this call is the only placement
		// unless a subclass registers for updates.
		this.Update();
	}
	
	public override void HandleAdded ()
	{
		base.HandleAdded ();
		
		if(this.mainSprite != null)
		{
			// shouldBeAtBack puts the sprite in backContainer instead of the y-sorted container.
			if(this.collidableData.shouldBeAtBack)
			{
				this.entityArea.backContainer.AddChild(this.mainSprite);
			}
			else
			{
				this.entityArea.sortYContainer.AddChild(this.mainSprite);
			}
		}
		
		this.entityArea.AddBlockingRect(this.hitRect);
	}
	
	public override void Update ()
	{
		if(this.mainSprite != null)
		{
			this.mainSprite.SetPosition(this.x + this.offsetX, this.y + this.offsetY);
		}
		
		// Example: with the entity at (100, 50), a data rect x of -15 and offset 0, hitRect.x
		// becomes 85.
		this.hitRect.x = this.x + this.collidableData.rect.x + this.offsetX;
		this.hitRect.y = this.y + this.collidableData.rect.y + this.offsetY;
	}
	
	public override void HandleRemoved ()
	{
		base.HandleRemoved ();
		
		if(this.mainSprite != null)
		{
			this.mainSprite.RemoveFromContainer();
		}
		
		this.entityArea.RemoveBlockingRect(this.hitRect);
	}
	
	public override void GoToMode(ZooMode zooMode, PenMode penMode, float duration)
	{
		if(this._zooMode == zooMode && this._penMode == penMode)
		{
			return;
		}
		
		this._penMode = penMode;
		this._zooMode = zooMode;
		
		Color tintColor;
		
		if(this._penMode == PenMode.Sleeping)
		{
			tintColor = DZColors.SLEEP_TINT;
		}
		else if(this._penMode == PenMode.Discoing)
		{
			tintColor = DZColors.DISCO_TINT;
		}
		else
		{
			tintColor = Color.white;
		}
		
		if(this.mainSprite != null)
		{
			DZUtils.GoToColor(this.mainSprite, duration, tintColor);
		}
	}
}
