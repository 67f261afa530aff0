/*
 * Draws an animal over a faint shadow. A mystery animal is shown as a dark silhouette, and a
 * mythical one gets generic mystery art. Every tenth frame the update checks whether the animal is
 * still a mystery, and reveals it once it is not. Reveal then starts a squash-and-stretch wiggle.
 */
using System;
using UnityEngine;

public class TokenAnimal : FContainer {
	public AnimalData animal;
	public FSprite sprite;
	public FSprite shadowSprite;
	public bool shouldWiggle;
	public float wiggleBaseTime;
	public bool wasAnimalMystery = false;
	public float timeUntilWiggleSound = 5.0f;

	private bool _isMystery;
	private float _anchorY;

	public TokenAnimal(AnimalData animal, float anchorY) {
		this.animal = animal;
		_anchorY = anchorY;
		AddChild(shadowSprite = new FSprite("Extra/animal_shadow_big"));
		shadowSprite.color = new Color(1, 1, 1, 0.13f);
		AddChild(sprite = new FSprite(animal.bigElement));
		_isMystery = animal.IsMystery();
		if (_isMystery) {
			wasAnimalMystery = true;
			if (animal.rarity == AnimalRarity.Mythical) { 
				sprite.element = Futile.atlasManager.GetElementWithName("Extra/MysteryAnimalBig");
			}
			sprite.color = new Color(0, 0, 0, 0.7f);
		}
		ListenForUpdate(HandleUpdate);
		sprite.anchorY = _anchorY;
		shadowSprite.width = sprite.localRect.width * 1.1f;
		// Puts the shadow at the sprite's bottom edge for the given anchor.
		shadowSprite.y = sprite.y - sprite.height * _anchorY;
	}

	private void HandleUpdate() {
		if (shouldWiggle) {
			float bottomY = -sprite.localRect.height * _anchorY;
			float t = Mathf.Sin((Time.time - wiggleBaseTime) * 15);
			// scaleX swings between 0.925 and 1.025, and scaleY is its reciprocal. The y shift
			// keeps the bottom edge fixed: with anchorY 0.5, height 40 and scaleY 1.05, y is -20 +
			// 20 * 1.05 = 1.
			float wiggleScale = 0.975f + t * 0.05f;
			sprite.scaleX = wiggleScale;
			sprite.scaleY = 1/wiggleScale;
			sprite.y = bottomY + (-bottomY) * sprite.scaleY;
			// The shadow follows half of the horizontal squash.
			shadowSprite.width = sprite.localRect.width * 1.1f * (sprite.scaleX + 1) / 2;

			timeUntilWiggleSound -= Time.deltaTime;
			if (timeUntilWiggleSound < 0) {
				timeUntilWiggleSound = RXRandom.Range(3.0f, 8.0f);
			}
		}
		if (wasAnimalMystery && Time.frameCount % 10 == 0) {
			if (!animal.IsMystery()) {
				wasAnimalMystery = false;
				Reveal();
			}
		}
	}

	public void Reveal() {
		// The update is removed here and re-added by StartWiggle, which also resets the wiggle's
		// base time.
		RemoveListenForUpdate();
		_isMystery = false;
		if (animal.rarity == AnimalRarity.Mythical) {
			// For a mythical animal, the mystery sprite fades and grows to 1.2 before being
			// removed. The real sprite and the shadow fade in after a 0.2 second delay.
			Go.to(sprite, 0.6f, new TweenConfig().alpha(0).scaleXY(1.2f).removeWhenComplete());
			AddChild(sprite = new FSprite(animal.bigElement));
			sprite.element = animal.bigElement;
			sprite.anchorY = _anchorY;
			shadowSprite.width = sprite.localRect.width * 1.1f;
			shadowSprite.y = sprite.y - sprite.height * _anchorY;
			sprite.alpha = 0;
			shadowSprite.alpha = 0;
			Go.to(sprite, 0.5f, new TweenConfig().alpha(1).setDelay(0.2f));
			Go.to(shadowSprite, 0.5f, new TweenConfig().alpha(1).setDelay(0.2f));
		}
		else {
			Go.to(sprite, 1.0f, new TweenConfig().colorProp("color", Color.white));
		}
		StartWiggle(null);
	}

	private void StartWiggle(AbstractTween obj) {
		shouldWiggle = true;
		wiggleBaseTime = Time.time;
		ListenForUpdate(HandleUpdate);
	}

}
