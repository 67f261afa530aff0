/*
 * Builds and animates the sprite stack for one aircraft whose look is chosen by data.type. The
 * constructor picks the body sprite and, for rotor types, flattened blade containers placed from
 * the body's width and height, then parents them all under inner and registers HandleUpdate. Each
 * frame HandleUpdate bobs inner for floating types and spins the blades; shouldAnimate stops both.
 * GoToMode fades each created sprite toward a pen-mode colour. CreateShadow returns a separate
 * shadow container that the caller must place itself.
 */
using UnityEngine;

public class Aircraft : FContainer {

	public AircraftData data;

	/// <summary>
	/// Holds the visible sprites so HandleUpdate can move inner while the Aircraft's own position
	/// stays where its owner put it.
	/// </summary>
	public FContainer inner;
	public FSprite mainSprite;

	public AircraftType type;
	bool isSmallHeli;

	public FContainer topBladesContainer;
	public FSprite topBlades;

	public FContainer topBlades2Container;
	public FSprite topBlades2;
	public FSprite tailBlades;
	/// <summary>
	/// When false, HandleUpdate returns at once, which freezes both the bobbing offset and the
	/// blade spin where they are.
	/// </summary>
	public bool shouldAnimate = true;

	public Aircraft(AircraftData data) {
		this.data = data;
		this.type = data.type;

		AddChild(inner = new FContainer());

		// Start initalizing the sprite
		if (type == AircraftType.Balloon) {
			// Each type that sets anchorY 0 anchors its body at the bottom edge, so y is the base
			// and mainSprite.height is the top; the rotor offsets below rely on that.
			mainSprite = new FSprite("Region/Helipad/balloon/balloon");
			mainSprite.y = -2;
			mainSprite.anchorY = 0;

		} else if (type == AircraftType.Ultralight) {
			mainSprite = new FSprite("Region/Helipad/ultralight/ultralight");
			mainSprite.anchorY = 0;
			mainSprite.y = -2;

			topBladesContainer = new FContainer();
			// The container is squashed to 30% height while the rotation lives on the child
			// sprite, so the spinning blade sweeps a flat ellipse instead of the squash turning
			// with it.
			topBladesContainer.scaleY = 0.3f;
			topBlades = new FSprite("Region/Helipad/blades/top_blades");
			topBlades.rotation = 7.5f;
			topBladesContainer.AddChild(topBlades);

			tailBlades = new FSprite("Region/Helipad/blades/tail_blades");
			const float tailBladesX = 24;

			// Offsets start from -width/2, the body's left edge when its x anchor is centred; e.g.
			// a 60-wide body puts the top blades at -30 + 9 = -21 and the tail blades at -30 + 24
			// = -6, at 3 and 7 below the top.
			topBladesContainer.SetPosition(-mainSprite.width / 2 + 9, mainSprite.height - 3);
			tailBlades.SetPosition(-mainSprite.width / 2 + tailBladesX, mainSprite.height - 7);

		} else if (type == AircraftType.SmallHeli) {
			mainSprite = new FSprite("Region/Helipad/smallchopper/small");
			mainSprite.anchorY = 0;
			mainSprite.y = -2;

			topBladesContainer = new FContainer();
			topBladesContainer.scaleY = 0.3f;
			topBlades = new FSprite("Region/Helipad/blades/top_blades");
			topBlades.rotation = 7.5f;
			topBladesContainer.AddChild(topBlades);

			tailBlades = new FSprite("Region/Helipad/blades/tail_blades");
			const float tailBladesX = 34;

			topBladesContainer.SetPosition(-mainSprite.width / 2 + 13, mainSprite.height - 3);
			tailBlades.SetPosition(-mainSprite.width / 2 + tailBladesX, mainSprite.height - 12);

		} else if (type == AircraftType.LargeHeli) {
			mainSprite = new FSprite("Region/Helipad/largechopper/large");
			mainSprite.anchorY = 0;
			mainSprite.y = -2;

			topBladesContainer = new FContainer();
			topBladesContainer.scaleY = 0.3f;
			topBlades = new FSprite("Region/Helipad/blades/top_blades_big");
			topBlades.rotation = 7.5f;
			topBladesContainer.AddChild(topBlades);

			tailBlades = new FSprite("Region/Helipad/blades/tail_blades");
			const float tailBladesX = 45;

			topBladesContainer.SetPosition(-mainSprite.width / 2 + 17, mainSprite.height - 3);
			tailBlades.SetPosition(-mainSprite.width / 2 + tailBladesX, mainSprite.height - 11);

		} else if (type == AircraftType.DualRotor) {
			mainSprite = new FSprite("Region/Helipad/dualrotor/dualrotor");
			mainSprite.anchorY = 0;
			mainSprite.y = -3;

			topBladesContainer = new FContainer();
			topBladesContainer.scaleY = 0.3f;
			topBlades = new FSprite("Region/Helipad/blades/top_blades_big");
			topBlades.rotation = 7.5f;
			topBladesContainer.AddChild(topBlades);

			// DualRotor gets a second rotor container and no tail blades, so tailBlades stays null
			// for this type.
			topBlades2Container = new FContainer();
			topBlades2Container.scaleY = 0.3f;
			topBlades2 = new FSprite("Region/Helipad/blades/top_blades_big");
			topBlades2.rotation = 7.5f;
			topBlades2Container.AddChild(topBlades2);

			topBladesContainer.SetPosition(-mainSprite.width / 2 + 11, mainSprite.height - 5);
			// The second rotor is measured from the right edge instead (width/2 - 7) and sits 2
			// higher than the first one.
			topBlades2Container.SetPosition(mainSprite.width / 2 - 7, mainSprite.height - 3);

		} else if (type == AircraftType.Blimp) {
			mainSprite = new FSprite("Region/Helipad/blimp/blimp");
			mainSprite.y = -2;
			mainSprite.anchorY = 0;

		} else if (type == AircraftType.Warper) {
			// Warper and Timeboni leave mainSprite.y at its default and get a single top rotor
			// with no tail blades.
			mainSprite = new FSprite("Region/Helipad/warper/warper");
			mainSprite.anchorY = 0;

			topBladesContainer = new FContainer();
			topBladesContainer.scaleY = 0.3f;
			topBlades = new FSprite("Region/Helipad/blades/top_blades");
			topBlades.rotation = 7.5f;
			topBladesContainer.AddChild(topBlades);

			topBladesContainer.SetPosition(-mainSprite.width / 2 + 22.5f, mainSprite.height - 1);

		} else if (type == AircraftType.Timeboni) {
			mainSprite = new FSprite("Region/Helipad/timeboni/timeboni");
			mainSprite.anchorY = 0;

			topBladesContainer = new FContainer();
			topBladesContainer.scaleY = 0.3f;
			topBlades = new FSprite("Region/Helipad/blades/top_blades");
			topBlades.rotation = 7.5f;
			topBladesContainer.AddChild(topBlades);

			topBladesContainer.SetPosition(-mainSprite.width / 2 + 23.5f, mainSprite.height - 3);

		} else {
			DZDebug.Log("Error: Invalid aircraft type!");
		}

		// Children are added in draw order: the body first, then the rotor containers and the tail
		// blades over it.
		inner.AddChild(mainSprite);

		if (topBladesContainer != null) {
			inner.AddChild(topBladesContainer);
		}
		if (topBlades2Container != null) {
			inner.AddChild(topBlades2Container);
		}

		if (tailBlades != null) {
			inner.AddChild(tailBlades);
		}

		ListenForUpdate(HandleUpdate);
	}

	/// <summary>
	/// Returns a new container holding the type's shadow sprite, not parented to this aircraft, so
	/// the caller positions and removes it; an unknown type logs and returns the container empty.
	/// </summary>
	public FContainer CreateShadow() {

		FContainer container = new FContainer();

		if (type == AircraftType.Balloon) {
			var sprite = new FSprite("Region/Helipad/balloon/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.Ultralight) {
			var sprite = new FSprite("Region/Helipad/ultralight/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.SmallHeli) {
			var sprite = new FSprite("Region/Helipad/smallchopper/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.LargeHeli) {
			var sprite = new FSprite("Region/Helipad/largechopper/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.DualRotor) {
			var sprite = new FSprite("Region/Helipad/dualrotor/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.Blimp) {
			var sprite = new FSprite("Region/Helipad/blimp/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.Warper) {
			var sprite = new FSprite("Region/Helipad/warper/shadow");
			container.AddChild(sprite);
		} else if (type == AircraftType.Timeboni) {
			var sprite = new FSprite("Region/Helipad/timeboni/shadow");
			container.AddChild(sprite);
		} else {
			DZDebug.Log("Error: Invalid aircraft type when trying to create shadow.");
		}

		return container;
	}

	void HandleUpdate() {
		if (!shouldAnimate) return;

		// Floating types bob inner with two sines; Balloon moves ±2 vertically with a period of
		// about 6.3 s and ±3 sideways over about 31 s. Rotor helicopters are not bobbed.
		if (type == AircraftType.Balloon) {
			inner.y = (Mathf.Sin(Time.time * 1)) * 2;
			inner.x = (Mathf.Sin(Time.time * 0.2f)) * 3;

		} else if (type == AircraftType.Blimp) {
			inner.y = (Mathf.Sin(Time.time * 0.5f)) * 3;
			inner.x = (Mathf.Sin(Time.time * 0.1f)) * 2;

		} else if (type == AircraftType.Warper) {
			// Warper's fast vertical term (7 rad/s, a period under one second) gives a quick ±1
			// jitter on top of a slow ±2 sideways drift.
			inner.y = (Mathf.Sin(Time.time * 7f)) * 1;
			inner.x = (Mathf.Sin(Time.time * 0.5f)) * 2;

		} else if (type == AircraftType.Timeboni) {
			inner.y = (Mathf.Sin(Time.time * 2f)) * 1;
			inner.x = (Mathf.Sin(Time.time * 0.5f)) * 2;
		}

		// Spin rate grows with the Aircraft's own y, not inner's: degrees per second = 100 × (5 +
		// y × 0.5), so 500 at y = 0 and 1000 at y = 10, about 8.3 and 16.7 per frame at 60 fps.
		if (topBlades != null) {
			topBlades.rotation = topBlades.rotation + (Time.deltaTime * 100 * (5 + y * 0.5f));
		}
		// The second rotor turns the opposite way at the same rate.
		if (topBlades2 != null) {
			topBlades2.rotation = topBlades2.rotation - (Time.deltaTime * 100 * (5 + y * 0.5f));
		}
		// Tail blades copy the top blade angle instead of spinning on their own; every type that
		// creates tailBlades also creates topBlades, so topBlades is set whenever this runs.
		if (tailBlades != null) {
			tailBlades.rotation = topBlades.rotation;
		}
	}

	public void GoToMode(ZooMode zooMode, PenMode penMode, float duration) {

		// The colour depends only on penMode: sleeping and discoing get their tints and any other
		// mode returns to white. The fade runs over duration on each sprite separately, because
		// inner and the blade containers are not tinted themselves.
		Color modeColor;
		if (penMode == PenMode.Sleeping) {
			modeColor = DZColors.SLEEP_TINT;
		} else if (penMode == PenMode.Discoing) {
			modeColor = DZColors.DISCO_TINT;
		} else {
			modeColor = Color.white;
		}

		DZUtils.GoToColor(mainSprite, duration, modeColor);
		if (topBlades != null) {
			DZUtils.GoToColor(topBlades, duration, modeColor);
		}
		if (topBlades2 != null) {
			DZUtils.GoToColor(topBlades2, duration, modeColor);
		}

		if (tailBlades != null) {
			DZUtils.GoToColor(tailBlades, duration, modeColor);
		}
	}

}
