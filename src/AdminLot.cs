/*
 * Builds one lot of the zoo's office area. The constructor first creates a background container,
 * then lays down the concrete floor and the right wall, then places collidable scenery, then the
 * pavement with parking lines, cars and a bus, and finally adds a visitor group and sets the
 * colour mode. Scenery entities go into the shared ZooSection visitor area rather than the
 * background container, so Destroy has to remove them one by one. Each frame, HandleUpdate swaps
 * the building art when the tier changes. AdminBus is a tappable bus: nine quick taps open the bus
 * section.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AdminLot : Lot {
	public AdminLotData lotData;

	private FContainer _backgroundContainer;
	private FRepeatMeshSprite _floorTileMap;
	private FRepeatMeshSprite _rightWall;
	private List<FSprite> _colorableSprites = new List<FSprite>();
	private FRepeatMeshSprite _pavementTileMap;
	private VisitorGroup _visitorGroup;
	private FContainer _parkingLineContainer;
	/// <summary>
	/// Every entity this lot has put into the shared visitor area, kept so Destroy can take them
	/// out again.
	/// </summary>
	public List<CollidableEntity> _visitorCollidables = new List<CollidableEntity>();
	private CollidableEntity adminBuildingCollidable;
	private Tier currentTier;

	public float timeUntilNextBubble;
	/// <summary>
	/// The floor starts this far into the lot, and the pavement and parking spots are drawn to the
	/// left of this x.
	/// </summary>
	public float lotInsetX;
	public AdminBus adminBus;

	public AdminLot(AdminLotData lotData, int index) : base(lotData, index) {
		this.lotData = lotData;
		lotInsetX = 10f;
		timeUntilNextBubble = RXRandom.Range(1.0f, 10.0f);

		Core.backgroundStage.AddChild(_backgroundContainer = new FContainer());
		_backgroundContainer.x = index * Config.LOT_WIDTH + Config.LOT_X;
		_backgroundContainer.y = 0 + Config.LOT_Y;

		// **** create floor ****
		_floorTileMap = new FRepeatMeshSprite("Walls/concrete", Config.LOT_WIDTH - lotInsetX, Config.LOT_HEIGHT + 5);
		_floorTileMap.SetAnchor(0, 0);
		_floorTileMap.x = lotInsetX;
		_floorTileMap.y = 0;
		_backgroundContainer.AddChild(_floorTileMap);

		float parkingLotHeight = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		// The parking strip takes WALKWAY_ROWS*TILE_HEIGHT of the visible height; the grass part and wall
		// fill the rest, 3 shorter.
		float grassLotHeight = Config.LOT_VISIBLE_HEIGHT - parkingLotHeight - 3;

		// Right Wall 
		_backgroundContainer.AddChild(_rightWall = new FRepeatMeshSprite("Walls/wallR", Config.WALL_WIDTH, grassLotHeight + 5));
		_rightWall.SetAnchor(1, 0);
		_rightWall.x = Config.LOT_WIDTH;
		_rightWall.y = parkingLotHeight;

		CreateAdminCollidables();
		CreateParkingLot();

		// The visitor group's rectangle is in visitor-area coordinates. That is why it is shifted
		// by index * LOT_WIDTH, while the background container is positioned on its own.
		_visitorGroup = new VisitorGroup(RXRandom.Range(5, 10), new RXRect(index * Config.LOT_WIDTH + lotInsetX, -5, Config.LOT_WIDTH - lotInsetX, Config.LOT_VISIBLE_HEIGHT));
		ZooSection.instance.AddVisitorGroup(_visitorGroup);
		ListenForUpdate(HandleUpdate);
		// UpdateMode(0) applies the starting mode's colours at once, with no tween.
		_zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
		UpdateMode(0);
	}

	private void CreateParkingLot() {
		// The seed is the number of whole minutes in DateTime.Now.Ticks, so the car and bus draws
		// in this method repeat within the same minute. The seed is pushed here and popped at the
		// end of the method.
		int seed = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerMinute) % 100000;
		RXRandom.PushSeed(seed);
		// Create Pavement 
		FContainer pavementContainer = new FContainer();

		// **** Sidewalk *****
		float pavementWidth = 100;
		_pavementTileMap = new FRepeatMeshSprite("Region/AdminLot/pavement", pavementWidth, Config.LOT_HEIGHT + 5);
		_pavementTileMap.SetAnchor(0, 0);
		// With a width of 100, x is 10 - 100 = -90, so the sidewalk lies mostly left of the lot's
		// origin.
		_pavementTileMap.x = lotInsetX - pavementWidth;
		_pavementTileMap.y = 0;
		pavementContainer.AddChild(_pavementTileMap);

		// **** Parking lines *****
		pavementContainer.AddChild(_parkingLineContainer = new FContainer());
		float parkingSpotWidth = 18;
		float parkingLineHeight = 9;
		// One line per 9 units of lot height, plus one. For example, a LOT_HEIGHT of 100 gives
		// (int)11.1 + 1 = 12 lines.
		int numLines = (int) (Config.LOT_HEIGHT / parkingLineHeight) + 1;
		float firstLineY = parkingLineHeight;
		List<float> availableYSpaces = new List<float>();
		int wheelchairLineIndex = 4;
		for (int i=0;i<numLines;i++) {
			// The fifth line's position holds the wheelchair sign instead of a line. With
			// firstLineY 9, the sign sits at y = 9 + 36 + 1 = 46, and its parking slot is at 44.
			if (i == wheelchairLineIndex) {
				FSprite wheelChairSprite = new FSprite("Region/AdminLot/wheelchairparking");
				wheelChairSprite.SetPosition(lotInsetX - parkingSpotWidth/2, firstLineY + i * parkingLineHeight + 1);
				pavementContainer.AddChild(wheelChairSprite);
				availableYSpaces.Add(wheelChairSprite.y - 2);
				_colorableSprites.Add(wheelChairSprite);
			}
			else {
				FSprite parkingLineSprite = new FSprite("Box");
				parkingLineSprite.color = new Color(1, 1, 0, 0.5f);
				parkingLineSprite.SetAnchor(1, 0);
				parkingLineSprite.SetPosition(lotInsetX, firstLineY + i * parkingLineHeight);
				parkingLineSprite.width = parkingSpotWidth;
				parkingLineSprite.height = 1;
				_parkingLineContainer.AddChild(parkingLineSprite);
				// The line just below the wheelchair sign adds no slot, so no car is placed in
				// that space.
				if (i != wheelchairLineIndex - 1) {
					availableYSpaces.Add(parkingLineSprite.y + 4);
				}
			}
		}

		// **** Drive way line *****
		FSprite drivewayLine = new FSprite("Box");
		drivewayLine.color = new Color(0.0f, 0.0f, 0.0f, 0.2f);
		drivewayLine.SetAnchor(0, 0);
		drivewayLine.width = 2;
		drivewayLine.height = Config.LOT_HEIGHT + 5;
		drivewayLine.SetPosition(lotInsetX - 1, 0);
		pavementContainer.AddChild(drivewayLine);

		_backgroundContainer.AddChild(pavementContainer);

		// Create cars
		for (int i=availableYSpaces.Count-1; i>=0; i--) {
			if (RXRandom.Float() < 0.5f) {
				FSprite sprite = GetRandomCarSprite();
				sprite.SetPosition(lotInsetX - sprite.width/2 - RXRandom.Range(1, 4), availableYSpaces[i] + 4);
				pavementContainer.AddChild(sprite);
				_colorableSprites.Add(sprite);
				availableYSpaces.RemoveAt(i);
			}
		}

		// Do the bus
		bool isFunky = Core.zooData.CheckIfFunky();
		int maxTries = 100;
		// The loop makes up to 100 random tries to place the bus in a free slot whose car y is
		// between 20 and 140. If every try is skipped, adminBus stays null, and UpdateMode checks
		// for that.
		while (adminBus == null && maxTries-- > 0) {
			int i = RXRandom.Range(1, availableYSpaces.Count - 2);
			if (i < 0 || i >= availableYSpaces.Count) continue;
			float y = availableYSpaces[i] + 4;
			if (y < 20 || y > 140) continue;
			adminBus = new AdminBus(isFunky);
			adminBus.SetPosition(lotInsetX - 11, y); 
			pavementContainer.AddChild(adminBus);
		}

		RXRandom.PopSeed();
	}

	private FSprite GetRandomCarSprite() {
		string spr;
		// About 70% of vehicles are cars; the rest are split evenly between trucks and vans.
		if (RXRandom.Float() < 0.7f) {
			spr = "car" + RXRandom.Range(0, 6);
		}
		else {
			if (RXRandom.Float() < 0.5f) {
				spr = "truck" + RXRandom.Range(0, 4);
			}
			else {
				spr = "van" + RXRandom.Range(0, 4);		
			}
		}
		return new FSprite("Region/AdminLot/vehicles/" + spr);
	}

	private void CreateAdminCollidables() {
		float lotWidth = Config.LOT_WIDTH;
		float lotHeight = Config.LOT_VISIBLE_HEIGHT;
		float lotOffsetX = lotWidth/2 + 2;
		// The building's y works out to (lotHeight + 34) / 2. For example, a visible height of 200
		// puts it at 117.
		float lotOffsetY = (104 + (lotHeight - 70))/2;

		string path = "Region/AdminLot/";
		currentTier = Core.tierManager.currentTier;
		string spriteName = "admin_building_" + currentTier.name;
		CollidableData buildingCD = new CollidableData(path + spriteName, new RXRect(-51, -41, 102, 50)).SetAnchor(0.5f, 0.4f);
		CollidableData topGardenCD = new CollidableData(path + "top_garden", new RXRect(-16, -16, 32, 16)).SetAnchor(0.5f, 0.9f);
		CollidableData bottomGardenCD = new CollidableData(path + "bottom_garden", new RXRect(-16, -16, 32, 16)).SetAnchor(0.5f, 0.9f);
		CollidableData leftBoundary = new CollidableData(new RXRect(0, 0, 50, Config.LOT_HEIGHT + 10));
		CollidableData topBoundary = new CollidableData(new RXRect(0, 0, Config.LOT_WIDTH * 2, 50));
		CollidableData fencesDataHoriz = new CollidableData("Walls/fence", new RXRect(-9, -2, 18, 4)).SetAnchor(0.5f, 0.1f);
		CollidableData fencesDataVert = new CollidableData(path + "objects/fencepost", new RXRect(-4, -2, 8, 4)).SetAnchor(0.5f, 0.1f);
		CollidableData lightPostCD = new CollidableData(path + "objects/light_on", new RXRect(0, 0, 0, 0)).SetAnchor(0.5f, 0.5f);

		AddCollidable(fencesDataHoriz, lotWidth - 8 + 8, Config.WALKWAY_ROWS * Config.TILE_HEIGHT + 1.5f);
		CollidableEntity vert = AddCollidable(fencesDataVert, lotWidth - 10, Config.WALKWAY_ROWS * Config.TILE_HEIGHT + 2);
		AddCollidable(lightPostCD, vert.x, vert.y + 8);

		adminBuildingCollidable = AddCollidable(buildingCD, lotOffsetX, lotOffsetY);

		float topiaryOffsetX = 30;
		float topiaryDY = -46;
		AddCollidable(topGardenCD, lotOffsetX - topiaryOffsetX, lotOffsetY + topiaryDY);
		// The right copy of each garden is mirrored with scaleX -1, so the pair is symmetric about
		// the building.
		AddCollidable(topGardenCD, lotOffsetX + topiaryOffsetX, lotOffsetY + topiaryDY).mainSprite.scaleX = -1;

		topiaryDY -= 18;

		AddCollidable(bottomGardenCD, lotOffsetX - topiaryOffsetX, lotOffsetY + topiaryDY);
		AddCollidable(bottomGardenCD, lotOffsetX + topiaryOffsetX, lotOffsetY + topiaryDY).mainSprite.scaleX = -1;


		AddCollidable(EntranceCD.elephantTopiaryCD, lotOffsetX, lotOffsetY + topiaryDY - 1);

		AddCollidable(EntranceCD.garbageCanCD, lotWidth - 12, lotOffsetY - 47);
		AddCollidable(EntranceCD.benchRightCD, lotWidth - 12, lotHeight - 16);
		AddCollidable(EntranceCD.garbageCanCD, lotWidth - 12, lotHeight - 25);

		float gap = 14;
		// This fits one tree per 14 units, less a 22-unit margin, and centres the row. For
		// example, a lotWidth of 200 gives 12 trees spanning 154, from x 18 to 172.
		int numTrees = (int) ((lotWidth - 22) / gap);
		float treesOffsetX = (numTrees - 1) * gap;
		for (int i=0; i<numTrees; i++) {
			AddCollidable(EntranceCD.smallTreeCD, -5 + lotWidth/2 - treesOffsetX/2 + gap * i, lotHeight - 20);
		}

		// These boundary data have no sprite. They only block visitors: once left of the inset,
		// once at the right edge from the parking-strip height, and once along the top.
		AddCollidable(leftBoundary, -47 + lotInsetX, -1);
		AddCollidable(leftBoundary, (lotWidth - 8), Config.WALKWAY_ROWS * Config.TILE_HEIGHT);
		AddCollidable(topBoundary, -50, lotHeight - 20);
	}

	private CollidableEntity AddCollidable(CollidableData collidableData, float startX, float startY) {
		// Only x is shifted, because the visitor area lays the lots side by side horizontally.
		startX += index * Config.LOT_WIDTH;
		return AddCollidable(new CollidableEntity(collidableData, ZooSection.instance.visitorArea, startX, startY));
	}

	private CollidableEntity AddCollidable(CollidableEntity entity) {
		ZooSection.instance.visitorArea.AddEntity(entity);
		_visitorCollidables.Add(entity);
		return entity;
	}

	private void HandleUpdate() {
		// This compares the tier by reference every frame. Only the building's sprite element
		// changes; its collision rect stays as built.
		if (currentTier != Core.tierManager.currentTier) {
			currentTier = Core.tierManager.currentTier;
			string path = "Region/AdminLot/";
			string spriteName = "admin_building_" + currentTier.name;
			adminBuildingCollidable.mainSprite.SetElementByName(path + spriteName);
		}
	}

	public override void UpdateMode(float duration) {
		// Stopping earlier tweens on the container keeps the alpha set below from being
		// overridden.
		Go.killAllTweensWithTarget(_parkingLineContainer);
		Color discoColor;
		if (_zooMode == ZooMode.Disco) {
			discoColor = DZColors.DISCO_TINT;
			// Parking lines keep their yellow colour and are dimmed through the container alpha
			// instead of being tinted.
			_parkingLineContainer.alpha = 0.5f;
		}
		else {
			discoColor = Color.white;
			_parkingLineContainer.alpha = 1;
		}
		DZUtils.GoToColor(_floorTileMap, duration, discoColor);
		DZUtils.GoToColor(_pavementTileMap, duration, discoColor);

		DZUtils.GoToColor(_rightWall, duration, discoColor);

		if (adminBus != null) DZUtils.GoToColor(adminBus.sprite, duration, discoColor);

		for (int i=0; i<_colorableSprites.Count; i++) {
			DZUtils.GoToColor(_colorableSprites[i], duration, discoColor);
		}
	}

	public override string GetVisitorSaying() {
		return Config.ADMIN_VISITOR_SAYINGS.GetRandomItem();
	}

	public override void Destroy() {
		ZooSection.instance.RemoveVisitorGroup(_visitorGroup);
		_backgroundContainer.RemoveFromContainer();
		// These entities are not children of _backgroundContainer, so removing the container would
		// leave them in the visitor area.
		for (int i=0; i<_visitorCollidables.Count; i++) {
			ZooSection.instance.visitorArea.RemoveEntity(_visitorCollidables[i]);
		}
	}
}

public class AdminBus : FContainer, FMultiTouchableInterface {
	public bool isFunky;
	public FSprite sprite;
	public Rect hitRect;
	public int numTaps;
	public float timeUntilNextTap;
	public float timeUntilActivate;
	public bool didDoCorrectTaps;

	public AdminBus(bool isFunky) {
		this.isFunky = isFunky;
		AddChild(sprite = new FSprite(isFunky ? "Bus/funky_bus" : "Bus/bus"));
		// A 40 by 36 hit area centred on the bus origin.
		hitRect = new Rect(-20, -18, 40, 36);
		ListenForUpdate(HandleUpdate);
		EnableMultiTouch();
	}

	private void Activate() {
		numTaps = 0;
		timeUntilActivate = 0;
		timeUntilNextTap = 0;
		didDoCorrectTaps = false;
		Core.sectionManager.ShowSection(SectionType.Bus);
	}

	private void HandleUpdate() {
		timeUntilNextTap -= Time.deltaTime;
		// A gap longer than one second between taps resets the count.
		if (timeUntilNextTap <= 0) {
			numTaps = 0;
		}
		if (didDoCorrectTaps) {
			timeUntilActivate -= Time.deltaTime;
			// Activation fires 1.2 seconds after the ninth tap. Activate clears all tap state, so
			// it fires once per sequence.
			if (timeUntilActivate <= 0) {
				Activate();
			}
		}
	}

	private void DoTap() {
		numTaps++;
		timeUntilNextTap = 1.0f;
		FXPlayer.BusTap();
		// Converts the bus origin into the effect manager's space, so the burst appears on the
		// bus.
		Vector2 pos = Core.sectionEffectManager.OtherToLocal(this, new Vector2(0, 0));
		// Only exactly nine taps counts as correct. A tenth tap inside the 1.2 second wait clears
		// didDoCorrectTaps and cancels the activation.
		if (numTaps == 9) {
			Core.sectionEffectManager.ShowParticleBurst(pos.x, pos.y, 50, "Extra/Particle_Star", Color.white);
			FXPlayer.BusCorrectTaps();
			didDoCorrectTaps = true;
			timeUntilActivate = 1.2f;
		}
		else {
			Core.sectionEffectManager.ShowParticleBurst(pos.x, pos.y, 25, "Extra/Particle_Star", Color.yellow);
			didDoCorrectTaps = false;
		}
	}

	public void HandleMultiTouch(FTouch[] touches) {
		// Only the first touch is used, and only when it begins.
		if (touches.Length > 0 && touches[0].phase == TouchPhase.Began) {
			Vector2 localPos = GetLocalTouchPosition(touches[0]);
			if (hitRect.Contains(localPos)) {
				DoTap();
			}
		}
	}
}
