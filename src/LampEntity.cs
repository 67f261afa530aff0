/*
 * A lamppost collidable with a separate light sprite drawn over the post and a glow sprite that is
 * shown only in disco mode. GoToMode applies the base tint, then switches the light on when the
 * zoo enters Disco and off when it leaves. While the light is on, Update tints the light and the
 * glow with the party manager's current colour every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class LampEntity : CollidableEntity
{
	public FAtlasElement offElement;
	public FAtlasElement onElement;
	
	public FSprite lightSprite;
	
	public bool isOn;

	public FSprite lampGlow;
	
	public LampEntity (EntityArea entityArea, float startX, float startY) : base(new CollidableData("Region/Entrance/objects/lamppost", new RXRect(-6.0f, -3.0f, 12.0f, 9.0f)), entityArea, startX, startY)
	{
		this.offElement = Futile.atlasManager.GetElementWithName("Region/Entrance/objects/lamp_light_off");
		this.onElement = Futile.atlasManager.GetElementWithName("Region/Entrance/objects/lamp_light_on");
		
		this.lightSprite = new FSprite(this.offElement);
		// Uses the post's anchor so the light lines up when drawn at the post's position.
		this.lightSprite.anchorY = this.mainSprite.anchorY;

		this.lampGlow = new FSprite("Region/Disco/effects/DiscoLightA");
		this.lampGlow.alpha = 0.1f;
		this.lampGlow.scaleY = 0.8f;

		
		// Called again because the base constructor ran Update before lightSprite existed.
		this.Update();
	}
	
	public override void HandleAdded ()
	{
		base.HandleAdded ();
		
		// The light joins whichever container the base HandleAdded picked for the post, so it must
		// run after base.HandleAdded.
		this.mainSprite.container.AddChild(this.lightSprite);
		
		this.entityArea.entitiesToUpdate.Add(this);
	}
	
	public override void HandleRemoved ()
	{
		base.HandleRemoved ();
		
		this.lightSprite.RemoveFromContainer();
		
		this.lampGlow.RemoveFromContainer();

		this.entityArea.entitiesToUpdate.Remove(this);
	}
	
	public override void Update ()
	{
		base.Update();
		
		if(this.lightSprite != null)
		{
			this.lightSprite.SetPosition(this.mainSprite.x, this.mainSprite.y);
		}

		if(this.isOn)
		{
			Color partyColor = Core.partyManager.currentColor;

			this.lampGlow.color = partyColor;
			this.lightSprite.color = partyColor;
		}
	}
	
	public override void GoToMode(ZooMode zooMode, PenMode penMode, float duration)
	{
		base.GoToMode(zooMode, penMode, duration);
		
		this.UpdateDisco();
	}
	
	private void UpdateDisco()
	{
		// The isOn check stops the glow from being added twice.
		if(!this.isOn && this._zooMode == ZooMode.Disco)
		{
			this.isOn = true;
			this.lightSprite.element = this.onElement;
			
			FContainer containerToUse = ZooSection.instance.discoWorldContainer;
			
			// With no disco container the light still turns on, but no glow is shown.
			if(containerToUse != null)
			{
				containerToUse.AddChild(this.lampGlow);

				// The glow lives in world space: the post position plus the area's world offset,
				// set once when the light switches on.
				this.lampGlow.SetPosition(this.mainSprite.x + this.entityArea.worldX, this.mainSprite.y + this.entityArea.worldY);
			}
			
		}
		else if(this.isOn && this._zooMode != ZooMode.Disco)
		{
			this.lightSprite.element = this.offElement;
			this.isOn = false;
			
			this.lightSprite.color = Color.white;
			
			this.lampGlow.color = Color.white;
			this.lampGlow.RemoveFromContainer();
		}
	}
}
