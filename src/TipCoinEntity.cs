/*
 * A tip coin hops from a start point to a target in a 0.5-second linear tween, then stays until
 * Config.TIP_COIN_DURATION runs out or it is tapped. The fly tweenable drives HandleFlyChange,
 * which moves the coin, works out a parabolic hop height and passes a squash factor through
 * scaleRatio. When the flight ends, scaleRatio eases back to 1. Update counts down the lifetime,
 * makes the coin flash, and checks up to five touch slots for a tap; Collect turns that tap into
 * particles and a coin burst, then removes the entity.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TipCoinEntity : Entity
{
	public FSprite coinSprite;
	public FContainer coinContainer;
	public FSprite shadowSprite;
	public CoinType coinType;
	
	public float targetX;
	public float targetY;
	
	/// <summary>
	/// The amount runs from 0 to 1 over the flight and also serves as the horizontal scale in the
	/// scaleRatio setter, so the coin widens from zero.
	/// </summary>
	public RXTweenable flyTweenable = new RXTweenable(0.0f);
	
	public float timeUntilDead;
	
	public float startX;
	public float startY;
	
	private float _scaleRatio = 1.0f;
	
	public Rect coinLocalTouchRect;
	
	public TipCoinEntity (CoinType coinType, EntityArea entityArea, float startX, float startY, float targetX, float targetY) : base(entityArea, startX, startY)
	{
		this.coinType = coinType;
		
		this.startX = startX;
		this.startY = startY;
		
		this.targetX = targetX;
		this.targetY = targetY;
		
		this.coinContainer = new FContainer();
		
		string coinElementName = "Collectibles/TipCoin" + coinType.name;
		
		this.coinContainer.AddChild(this.coinSprite = new FSprite (coinElementName));
				
		this.coinSprite.anchorY = 0.12f;
		
		this.shadowSprite = new FSprite("Collectibles/TipCoinShadow");

		this.shadowSprite.alpha = 0.15f;
		
		this.timeUntilDead = Config.TIP_COIN_DURATION;
		
		this.flyTweenable.SignalChange += this.HandleFlyChange;
		this.flyTweenable.To (1.0f, 0.5f, new TweenConfig().setEaseType(EaseType.Linear).onComplete(this.HandleFlyComplete));
		
		// Sets the pose at amount 0: hop 0, scaleRatio 0.9, scaleX 0.
		this.HandleFlyChange();
		
		// Computed once and compared in the sprite's local space, so later scaling does not change
		// the tap area.
		this.coinLocalTouchRect = this.coinSprite.localRect.CloneWithExpansion(5.0f);
	}
	
	private void HandleFlyChange()
	{
		float ratio = this.flyTweenable.amount;
		
		this.x = this.startX + (this.targetX - this.startX) * ratio;
		this.y = this.startY + (this.targetY - this.startY) * ratio;
		
		// The parabola -4r(r-1) times 30 is 0 at r = 0 and at r = 1, and 30 at r = 0.5.
		float hopHeight = 30.0f * -4.0f * ratio * (ratio - 1.0f);		
		
		this.coinSprite.y = hopHeight;
		
		float heightGoal = 30.0f;
		
		// scaleRatio is 0.9 on the ground and 1.1 at the peak.
		this.scaleRatio = 0.9f + 0.2f * (hopHeight / heightGoal);
	}
	
	public float scaleRatio
	{
		set
		{
			this._scaleRatio = value;
		
			// For example, at the peak the amount is 0.5 and the ratio is 1.1, which gives scaleX
			// ≈ 0.45.
			this.coinSprite.scaleX = this.flyTweenable.amount / this._scaleRatio;
			this.coinSprite.scaleY = this._scaleRatio;
			
			this.shadowSprite.width = this.coinSprite.localRect.width * 1.1f;
		
			this.shadowSprite.scaleY = 0.5f;
		}
		get
		{
			return this._scaleRatio;
		}
	}
	
	private void HandleFlyComplete(AbstractTween obj)
	{
		Go.killAllTweensWithTarget(this);
		
		// The property is found by the name "scaleRatio", so renaming it breaks this tween. The
		// amount stays at 1 after landing, so the scale settles to 1 by 1 with a BackOut
		// overshoot.
		Go.to(this, 0.4f, new TweenConfig().floatProp("scaleRatio", 1f).setEaseType(EaseType.BackOut));
	}
	
	public override void HandleAdded ()
	{
		base.HandleAdded ();
		
		this.entityArea.entitiesToUpdate.Add(this);
		
		this.entityArea.sortYContainer.AddChild(this.coinContainer);
		
		if(this.shadowSprite != null)
		{
			this.entityArea.shadowContainer.AddChild(this.shadowSprite);
		}
	}
	
	public override void Update ()
	{
		// A timeUntilDead that is not positive skips all lifetime handling.
		if(this.timeUntilDead > 0.0f)
		{
			this.timeUntilDead -= Time.deltaTime;
			
			if(this.timeUntilDead <= 0.0f)
			{
				this.entityArea.RemoveEntity(this);
				// Returns so that nothing is repositioned after removal.
				return;
			}
			else if(this.timeUntilDead <= (Config.TIP_COIN_DURATION * 0.25f))
			{
				if(this.coinType.coins < 0)
				{
					this.coinSprite.color = ((Time.time % 0.2) < 0.1f) ? new Color(0.5f, 0.7f, 0.9f) : Color.white;
				}
				else
				{
					this.coinSprite.color = ((Time.time % 0.2) < 0.1f) ? new Color(0.9f, 0.6f, 0.2f) : Color.white;
				}
			}
			else
			{
				if(this.coinType.coins < 0)
				{
					this.coinSprite.color = ((Time.time % 0.2) < 0.1f) ? new Color(0.7f, 0.85f, 0.95f) : Color.white;
				}
				else
				{
					this.coinSprite.color = ((Time.time % 0.2) < 0.1f) ? new Color(0.9f, 0.9f, 0.6f) : Color.white;
				}
			}
		}
	
		for(int i = 0; i < 5; i++)
		{
			FTouchSlot touchSlot = Futile.touchManager.GetTouchSlot(i);
	
			if(touchSlot.doesHaveTouch && touchSlot.didJustBegin)
			{
				// Only touches not claimed by another touchable, or claimed by ZooSection, can
				// collect the coin.
				if(touchSlot.touchable == null || touchSlot.touchable == ZooSection.instance)
				{
					if(!touchSlot.wasArtificiallyCanceled)
					{
						Vector2 local = this.coinSprite.GetLocalTouchPosition(touchSlot.touch);
						
						if(this.coinLocalTouchRect.Contains(local))
						{
							// The touch is cancelled so it does not carry on to other handlers,
							// and the loop breaks so the coin is collected once.
							touchSlot.Cancel();
							this.Collect();
							break;
						}
					}
				}
			}
		}
		
		this.coinContainer.SetPosition(this.x, this.y);
		
		if(this.shadowSprite != null)
		{
			this.shadowSprite.SetPosition(this.x, this.y);
		}
	}
	
	public void Collect()
	{
		FXPlayer.Tip_Collect(this.coinType);
		
		// A negative coin value takes the bux path with a fixed 30 particles. Otherwise the
		// particle count is 10 plus the coin value, capped at 50: 25 coins give 35 particles, and
		// 60 coins give 50.
		if(this.coinType.coins < 0)
		{
			Vector2 worldPoint = Core.sectionEffectManager.OtherToLocal(this.coinSprite, Vector2.zero);
			Core.sectionEffectManager.ShowParticleBurst (worldPoint.x, worldPoint.y, 30, "Collectibles/Bux1", this.coinType.particleColors);
	
			Core.popupEffectManager.DoCoinBurst(worldPoint, this.coinType.coins, "zooTipBux");
		}
		else
		{
			Vector2 worldPoint = Core.sectionEffectManager.OtherToLocal(this.coinSprite, Vector2.zero);
			Core.sectionEffectManager.ShowParticleBurst (worldPoint.x, worldPoint.y, Mathf.Min(50, 10 + this.coinType.coins), "Collectibles/TipCoin1", this.coinType.particleColors);
	
			Core.popupEffectManager.DoCoinBurst(worldPoint, this.coinType.coins, "zooTipCoins");
		}
		
		
		this.entityArea.RemoveEntity(this);
	}
	
	public override void HandleRemoved ()
	{
		base.HandleRemoved ();
		
		this.entityArea.entitiesToUpdate.Remove(this);
		
		this.coinContainer.RemoveFromContainer();
		
		if(this.shadowSprite != null)
		{
			this.shadowSprite.RemoveFromContainer();
		}
	}
}
