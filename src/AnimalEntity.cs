/*
 * An animal sprite with a shadow hops around its entity area under a Hopper, and it steers toward
 * the first touch when that touch lands inside the area's bounds. HandleAdded registers the animal
 * for per-frame updates and puts both sprites into the area's containers, and HandleRemoved undoes
 * both. GoToMode sets the tint, the sleeping art and the hop settings for each pen mode. Update
 * reads those settings every frame to flip, squash, lift and tilt the sprite and to cycle its
 * animation frames. After MarkMissing, a touch near the sprite goes to the current missing-animal
 * incident instead of steering, and an exclamation mark pops up every 60 frames.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AnimalEntity : Entity, IHoppingEntity
{
	public AnimalData animalData;
		
	public FSprite mainSprite;
	public FSprite shadowSprite;
	
	public float anchorYRatio;
	
	public Hopper hopper;
	
	public bool hasAnimation;
	
	public int frameIndex;
	public FAtlasElement[] frames;
	
	public AnimalEntity (AnimalData animalData, EntityArea entityArea, float startX, float startY) : base(entityArea, startX, startY)
	{
		this.animalData = animalData;
	
		mainSprite = new FSprite(animalData.smallElement);
		mainSprite.anchorY = 0.0f;
		
		// Turns a hop height in points into an anchor offset, because Update sets anchorY to
		// -jumpY * ratio. For example, a 40-point-tall sprite jumping 10 points gets anchorY
		// -0.25, so it is drawn a quarter of its height higher while the shadow stays where it is.
		anchorYRatio = 1.0f / mainSprite.height;
		
		shadowSprite = new FSprite("Extra/animal_shadow");
		shadowSprite.alpha = 0.6f;
		// The shadow width follows the width of the current element, and GoToMode sets it again
		// whenever it swaps the element.
		shadowSprite.width = mainSprite.localRect.width;	
	
		// This random facing lasts only until the hopper moves, because Update then sets the sign
		// from speedX.
		mainSprite.scaleX = RXRandom.Bool() ? -1.0f : 1.0f;
	
		frames = animalData.animationFrames;
	
		// A null frame list turns off frame cycling in Update.
		hasAnimation = (frames != null);
		
		this.hopper = new Hopper(this, animalData.hopperConfig);
	}
	
	public override void HandleAdded ()
	{
		base.HandleAdded ();
		
		this.entityArea.entitiesToUpdate.Add(this);
		
		this.entityArea.sortYContainer.AddChild(this.mainSprite);
		this.entityArea.shadowContainer.AddChild(this.shadowSprite);
	}
	
	public override void HandleRemoved ()
	{
		base.HandleRemoved ();
		
		this.entityArea.entitiesToUpdate.Remove(this);
		
		this.mainSprite.RemoveFromContainer();
		this.shadowSprite.RemoveFromContainer();
	}
	
	public override void GoToMode(ZooMode zooMode, PenMode penMode, float duration)
	{
		// Asking for the same modes again does nothing, so the tint tween and the hopper reset run
		// only on a real change.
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
		
		DZUtils.GoToColor(this.mainSprite, duration, tintColor);

		if(this._penMode == PenMode.Sleeping)
		{
			this.mainSprite.element = this.animalData.smallSleepElement;
			this.shadowSprite.width = this.mainSprite.localRect.width;
			
			this.hopper.isAwake = false;
		}
		else
		{
			this.mainSprite.element = this.animalData.smallElement;
			this.shadowSprite.width = this.mainSprite.localRect.width;
			
			this.hopper.isAwake = true;
			
			if(this._penMode == PenMode.Discoing)
			{
				// Disco raises jump distance by 20% and speed by 10% over the config values, not
				// the current ones, so entering disco again does not stack the boosts.
				this.hopper.jumpDistance = this.hopper.config.jumpDistance * 1.2f;
				this.hopper.baseSpeed = this.hopper.config.baseSpeed * 1.1f;
			}
			else
			{
				this.hopper.jumpDistance = this.hopper.config.jumpDistance;
				this.hopper.baseSpeed = this.hopper.config.baseSpeed;
				
				// Clears the tilt left by the disco wobble in Update; the sleeping branch does not
				// reset rotation.
				this.mainSprite.rotation = 0.0f;
			}
		}
		
	}
	
	public override void Update ()
	{
		FTouchSlot touchSlot = Futile.touchManager.GetTouchSlot(0);
		
		// Cleared every frame, so the hopper chases a target only while a touch is held during
		// that frame.
		this.hopper.shouldGoToTarget = false;
		
		if(touchSlot.doesHaveTouch && this.entityArea.isOnStage)
		{
			if(this.isMissing)
			{
				if(touchSlot.didJustBegin)
				{
					Vector2 local = this.mainSprite.GetLocalTouchPosition(touchSlot.touch);
						
					float padding = 12.0f;
						
					// A missing animal counts as tapped when the touch falls within a 24-by-24 box
					// centred on the sprite's local origin.
					Rect localRect = new Rect(-padding, -padding, padding * 2.0f, padding * 2.0f);
					
					if(localRect.Contains(local))
					{
						this.HandleTapMissing();
					}
				}
			}
			else
			{
				// The touch is converted into front-container space and checked against the area
				// bounds; a touch outside leaves shouldGoToTarget false.
				Vector2 worldTouch = this.entityArea.frontContainer.GetLocalTouchPosition(touchSlot.touch);
			
				if(this.entityArea.bounds.Contains(worldTouch))
				{
					this.hopper.shouldGoToTarget = true;
					this.hopper.targetX = worldTouch.x;
					this.hopper.targetY = worldTouch.y;
				}
			}
		}
		
		this.hopper.Update();
		
		// Only the sign of the current scaleX is kept, because last frame's value was divided by
		// scaleY.
		float scaleXToUse = (this.mainSprite.scaleX < 0.0f) ? -1.0f : 1.0f;
		
		float scaleYToUse = 1.0f;
		
		if(this.hopper.isMoving)
		{
			scaleXToUse = this.hopper.speedX < 0.0f ? 1.0f : -1.0f;
			// The stretch runs from 0.85 on the ground to 1.10 at full jumpHeight. Dividing scaleX
			// by it keeps the sprite's area roughly constant: at the top of a hop, the scaleX
			// magnitude is 1 / 1.1 ≈ 0.91.
			scaleYToUse = 0.85f + 0.25f * (this.hopper.jumpY / this.hopper.jumpHeight);
		}
		else
		{
			scaleYToUse = 1.0f;
		}

		this.mainSprite.scaleX = scaleXToUse / scaleYToUse;
		this.mainSprite.scaleY = scaleYToUse;
				
		this.mainSprite.anchorY = -this.hopper.jumpY * this.anchorYRatio;
		
		this.mainSprite.SetPosition(this.x, this.y);
		this.shadowSprite.SetPosition(this.x, this.y);
		
		if(this._penMode == PenMode.Discoing)
		{
			// In disco, any pending wait between hops is cut to 0.001 so the animal hops almost
			// without pause.
			if(this.hopper.timeToWait > 0.0f)
			{
				this.hopper.timeToWait = 0.001f;
			}
			
			if(this.hopper.isMoving)
			{
				float jumpProgress = this.hopper.jumpingTimeToUse / this.hopper.timePerJump;
				
				// The sprite completes one full sine cycle per jump and tilts up to 15 degrees
				// each way.
				this.mainSprite.rotation = Mathf.Sin(jumpProgress * Mathf.PI * 2.0f) * 15.0f;
			}
		}
		
		if(this.hasAnimation)
		{
			// Advances one animation frame every 12 rendered frames and pauses while the animal
			// sleeps.
			if (this._penMode != PenMode.Sleeping && Time.frameCount % 12 == 0)
			{
				this.frameIndex = (this.frameIndex + 1) % this.frames.Length;
				this.mainSprite.element = this.frames[this.frameIndex];
			}
		}
		
		if(this.isMissing)
		{
			if(Time.frameCount % 60 == 0)
			{
				// Takes a point 10 units above the sprite's origin and converts it into
				// bubble-container space.
				Vector2 worldPoint = ZooSection.instance.bubbleContainer.OtherToLocal(this.mainSprite, new Vector2(0, 10));
			
				FSprite sprite = new FSprite("Extra/ExclamationMark");
			
				ZooSection.instance.bubbleContainer.AddChild(sprite);
			
				sprite.SetPosition(worldPoint);
				
				// The mark fades out, grows to 1.5x and rises 14 points over half a second, then
				// removes itself.
				Go.to(sprite, 0.5f, new TweenConfig().alpha(0.0f).scaleXY(1.5f).y(sprite.y + 14.0f).removeWhenComplete());
		
				FXPlayer.MissingAnimal_ExclamationMarkTick();
			}
		}
	}
	
	/// <summary>
	/// Set only by MarkMissing; nothing in this class clears it.
	/// </summary>
	public bool isMissing;
	
	public PenData penData;
	
	public void MarkMissing(PenData penData)
	{
		this.isMissing = true;
		
		this.penData = penData;
	}
	
	private void HandleTapMissing()
	{
		// A rescue goes ahead only if the current incident is a missing-animal incident; otherwise
		// the tap is ignored.
		MissingAnimalIncident incident = Core.incidentManager.currentIncident as MissingAnimalIncident;
		
		if(incident != null)
		{
			incident.HandleRescue(this, this.penData);
		}
	}
	
	public Hopper GetHopper ()
	{
		return this.hopper;
	}
}
