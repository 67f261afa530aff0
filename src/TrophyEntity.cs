/*
 * A collidable trophy entity made of a stand, an optional animal statue with a shadow, a name
 * label and, for diamond trophies, sparkles, all gathered in holder. holder is kept apart from the
 * entity: it joins the area's sortYContainer in HandleAdded, leaves it in HandleRemoved, and
 * Update moves it to the entity's x and y. The pen-pedestal variant widens the hit rect, uses a
 * pen stand with disco lights and leaves out the label. GoToMode tints the parts for sleep, disco
 * or normal pen modes.
 */
using UnityEngine;

public class TrophyEntity : CollidableEntity {

	public AnimalData animal;
	public TrophyType trophy;

	public FContainer holder;
	public FSliceSprite standSprite;
	public FSprite standLightsSprite;
	public FSprite statueSprite;
	public FSprite statueShadow;

	public FLabel standLabel;

	public SparkleSprite sparkle;

	public bool isInPenPedestal = false;


	/// <summary>
	/// Each instance gets its own new CollidableData, so the pen variant can replace its rect
	/// without affecting other trophies.
	/// </summary>
	public TrophyEntity(AnimalData animal, TrophyType trophy, bool shouldFaceRight, EntityArea entityArea, float startX, float startY) :
		base(new CollidableData("", new RXRect(-6, -3, 12, 9)), entityArea, startX, startY) {

		Init(animal, trophy, shouldFaceRight, entityArea, startX, startY, false);
	}
	public TrophyEntity(AnimalData animal, TrophyType trophy, bool shouldFaceRight, EntityArea entityArea, float startX, float startY, bool isInPenPedestal) :
		base(new CollidableData("", new RXRect(-6, -3, 12, 9)), entityArea, startX, startY) {

		Init(animal, trophy, shouldFaceRight, entityArea, startX, startY, isInPenPedestal);
	}

	void Init(AnimalData animal, TrophyType trophy, bool shouldFaceRight, EntityArea entityArea, float startX, float startY, bool isInPenPedestal) {

		this.animal = animal;
		this.trophy = trophy;
		this.isInPenPedestal = isInPenPedestal;

		holder = new FContainer();
		holder.SetPosition(startX, startY);

		if (isInPenPedestal) {
			// We need to adjust the collision rect. Since it's in a pen, need to make the collision not overlap with
			// the pen's gate.
			collidableData.rect = new RXRect(-21, -2, 42, 10);
			// hitRect is rebuilt from the new rect so collision follows the wider 42 × 10 area
			// instead of the 12 × 9 default.
			hitRect = collidableData.rect.Clone();

			holder.AddChild(standSprite = new FSliceSprite(trophy.name + "/TrophyStand_Pen", 34, 14, 0, 10, 0, 10));
			standSprite.anchorY = 0;
			standSprite.x -= 1;

			standLightsSprite = new FSprite(trophy.name + "/TrophyStand_PenLights");
			// The lights overlay copies the stand's anchor and position and stays hidden until
			// GoToMode receives Discoing.
			standLightsSprite.SetAnchor(standSprite.GetAnchor());
			standLightsSprite.SetPosition(standSprite.GetPosition());
			standLightsSprite.isVisible = false;
			holder.AddChild(standLightsSprite);
		} else {
			holder.AddChild(standSprite = new FSliceSprite(trophy.name + "/TrophyStand", 32, 12, 0, 10, 0, 10));
			standSprite.width = 38;
			standSprite.anchorY = 0.05f;
		}

		if (!isInPenPedestal) {
			// Disabling the label in the pen pedestal, still wasn't looking great.
			standLabel = new FLabel(DZFonts.GARDEN_TINY, animal.GetAnimalTitleShort().ToUpper());
			standLabel.color = new Color(0.1f, 0.05f, 0, 0.5f);
			holder.AddChild(standLabel);
			standLabel.SetPosition(standSprite.x, standSprite.y + 8);
		}

		// Pedestal trophies get no statue, so statueSprite and statueShadow stay null; GoToMode
		// checks for that.
		if (trophy != TrophyType.Pedestal) {
			statueSprite = new FSprite(trophy.name + "/" + animal.slug);
			statueSprite.anchorY = 0;
			statueSprite.SetPosition(-1, 9);

			statueShadow = new FSprite("Garden/TrophyShadow");
			// The shadow matches the statue's width and sits at its base, drawn beneath it because
			// it is added first.
			statueShadow.width = statueSprite.localRect.width;
			statueShadow.SetPosition(statueSprite.x, statueSprite.y);
			statueShadow.alpha = 0.7f;

			// Setting scaleX to -1 mirrors only the statue; the shadow is not flipped.
			if (shouldFaceRight) {
				statueSprite.scaleX = -1;
			}

			holder.AddChild(statueShadow);
			holder.AddChild(statueSprite);
		}


		if (trophy == TrophyType.Diamond) {
			if (!isInPenPedestal) {
				standLabel.color = new Color(0f, 0.6f, 0.9f, 0.5f);
			}
			// The sparkle area covers the statue's local rect, starting at the statue's base y of
			// 9.
			sparkle = new SparkleSprite(new Rect(-statueSprite.localRect.width / 2, 9, statueSprite.localRect.width, statueSprite.localRect.height), true);
			holder.AddChild(sparkle);
		}

		// Calls Update once so holder starts at the entity's x and y.
		Update();
	}

	public override void HandleAdded() {
		base.HandleAdded();
		entityArea.sortYContainer.AddChild(holder);
	}

	public override void HandleRemoved() {
		base.HandleRemoved();
		holder.RemoveFromContainer();
	}

	public override void Update() {
		base.Update();
		if (holder != null) {
			holder.SetPosition(x, y);
		}

		// While discoing, the pen lights take on the party colour every frame.
		if (isInPenPedestal) {
			if (_penMode == PenMode.Discoing) {
				standLightsSprite.color = Core.partyManager.currentColor;
			}
		}
	}

	public override void GoToMode(ZooMode zooMode, PenMode penMode, float duration) {
		// Repeated calls with the same modes return early, so a fade already in progress is not
		// restarted.
		if (_zooMode == zooMode && _penMode == penMode) {
			return;
		}

		_penMode = penMode;
		_zooMode = zooMode;

		Color modeColor;
		if (_penMode == PenMode.Sleeping) {
			modeColor = DZColors.SLEEP_TINT;
			if (isInPenPedestal) {
				standLightsSprite.isVisible = false;
			}
		} else if (_penMode == PenMode.Discoing) {
			modeColor = DZColors.DISCO_TINT;
			if (isInPenPedestal) {
				standLightsSprite.isVisible = true;
			}
		} else {
			modeColor = Color.white;
			if (isInPenPedestal) {
				standLightsSprite.isVisible = false;
			}
		}

		if (standSprite != null) DZUtils.GoToColor(standSprite, duration, modeColor);
		if (statueShadow != null) DZUtils.GoToColor(statueShadow, duration, modeColor);
		if (statueSprite != null) DZUtils.GoToColor(statueSprite, duration, modeColor);
		if (sparkle != null) {
			// The sparkle colour is set at once rather than faded, 0.2 brighter per channel than
			// the mode colour.
			sparkle.color = modeColor + (new Color(0.2f, 0.2f, 0.2f));
		}
	}



}
