/*
 * Builds the helipad lot. Its background floor, walkway, walls and asphalt go on a separate
 * background stage, and its buildings, trees, cones and workers go into its own entity area. Fence
 * and lamp objects are registered in the shared visitor area using world coordinates. HandleUpdate
 * runs every frame: it pops worker speech bubbles on a timer and swaps the parked aircraft
 * whenever the player's current region changes. FlyAircraftUp and FlyAircraftDown tween that
 * aircraft's height. UpdateMode tints every colourable piece for disco or normal mode, and Destroy
 * removes what was registered outside this container.
 */
using UnityEngine;

public class HelipadLot : Lot {
	
	/// <summary>
	/// Width kept clear at the right for the tower; the fence stops short of it by this amount.
	/// </summary>
	private const float TOWER_WIDTH = 69f;

    public HelipadLotData lotData;

    private FContainer _backgroundContainer;
	
	private FRepeatMeshSprite _floorTileMap;
	private FSimpleTileMap _walkwayTileMap;
    private System.Collections.Generic.List<WorkerEntity> _workerEntities = new System.Collections.Generic.List<WorkerEntity>();

    private EntityArea _entityArea;
    
	private FRepeatMeshSprite _rightWall;
    private FRepeatMeshSprite _bottomWall;
    
    /// <summary>
    /// Sprites and mesh nodes collected here are tinted together by UpdateMode. Objects not added
    /// here, such as the lights, keep their colour.
    /// </summary>
    private System.Collections.Generic.List<FSprite> _colorableSprites = new System.Collections.Generic.List<FSprite>();
    private System.Collections.Generic.List<FMeshNode> _colorableMeshNodes = new System.Collections.Generic.List<FMeshNode>();

    public int walkwayCols;
    public int walkwayRows;

    private VisitorGroup _visitorGroup;
    
    /// <summary>
    /// Entities this lot placed in the shared visitor area. Destroy removes each one.
    /// </summary>
    public System.Collections.Generic.List<CollidableEntity> _visitorCollidables = new System.Collections.Generic.List<CollidableEntity>();

    public float timeUntilNextBubble;

	private RXRect _bottomWallRect;
    
    /// <summary>
    /// Pad centre in entity-area coordinates. It is set by CreateHelipadCollidables and used for
    /// aircraft placement, the fly tweens and the rescue button.
    /// </summary>
    private Vector2 _padCenter;

    private RegionData _region;
    
    private AircraftEntity _aircraftEntity;

    private SimpleButton _rescueButton;
    
    public HelipadLot(HelipadLotData lotData, int index) : base(lotData, index) {
        this.lotData = lotData;
        walkwayCols = 5;
        walkwayRows = Config.WALKWAY_ROWS;
        timeUntilNextBubble = RXRandom.Range(1f, 10f);

        // The background lives on the shared background stage rather than inside this lot, so its
        // x includes the lot's index offset. This is also why Destroy has to remove it explicitly.
        Core.backgroundStage.AddChild(_backgroundContainer = new FContainer());
        _backgroundContainer.x = index * Config.LOT_WIDTH + Config.LOT_X;
        _backgroundContainer.y = 0f + Config.LOT_Y;

		AddChild(_entityArea = new EntityArea());
		_entityArea.x = Config.LOT_X;
		_entityArea.y = Config.LOT_Y;

        float pad = 11f;
        float topPad = 4f;
        // Entities are confined to the lot width minus 11 on each side, and to the region starting
        // 4 below the walkway rows.
        _entityArea.bounds.x = pad;
        _entityArea.bounds.width = Config.LOT_WIDTH - pad * 2f;
        _entityArea.bounds.y = Config.TILE_HEIGHT * walkwayRows + topPad;
        _entityArea.bounds.height = Config.LOT_VISIBLE_HEIGHT - 4f - _entityArea.bounds.y - topPad;
        
        string emptyKey = "Region/Farm/bg/empty";
        _floorTileMap = new FRepeatMeshSprite(emptyKey, Config.LOT_WIDTH, Config.LOT_HEIGHT - walkwayRows * Config.TILE_HEIGHT + 5);
        _floorTileMap.SetAnchor(0f, 0f);
        _floorTileMap.y = walkwayRows * Config.TILE_HEIGHT;
        _backgroundContainer.AddChild(_floorTileMap);
        
        FAtlasElement[] walkwayTiles = RXArrayUtil.CreateArrayFilledWithItem<FAtlasElement>(Futile.atlasManager.GetElementWithName("Walls/concrete"), cols * walkwayRows);
        _backgroundContainer.AddChild(_walkwayTileMap = new FSimpleTileMap(walkwayTiles, cols, walkwayRows, Config.TILE_WIDTH, Config.TILE_HEIGHT));
        _walkwayTileMap.SetAnchor(0f, 0f);

        float groundY = walkwayRows * Config.TILE_HEIGHT;

        float resultVisibleHeight = Config.LOT_VISIBLE_HEIGHT - groundY - 3f;
        
		_backgroundContainer.AddChild(_rightWall = new FRepeatMeshSprite("Walls/wallR", Config.WALL_WIDTH, resultVisibleHeight + 5f));
		_rightWall.SetAnchor(1f, 0f);
		_rightWall.x = Config.LOT_WIDTH;
		_rightWall.y = groundY;
        
        FAtlasElement[] fenceTiles = RXArrayUtil.CreateArrayFilledWithItem<FAtlasElement>(Futile.atlasManager.GetElementWithName("Walls/fence"), cols);
		_entityArea.frontContainer.AddChild(_bottomWall = new FRepeatMeshSprite("Walls/fence", Config.LOT_WIDTH - TOWER_WIDTH, 16f));
		_bottomWall.SetAnchor(0f, 0f);
		_bottomWall.x = 0;
		_bottomWall.y = walkwayRows * Config.TILE_HEIGHT;
		// The blocking rect uses world x (index * LOT_WIDTH) because it is registered in the
		// shared visitor area. Destroy removes this same instance.
		_bottomWallRect = new RXRect(index * Config.LOT_WIDTH, walkwayRows * Config.TILE_HEIGHT, Config.LOT_WIDTH, 20);
		ZooSection.instance.visitorArea.AddBlockingRect(_bottomWallRect);
        
        // Visitors wander over the walkway strip of this lot, in world coordinates.
        _visitorGroup = new VisitorGroup(RXRandom.Range(5, 10), new RXRect(index * Config.LOT_WIDTH, -5f, walkwayCols * Config.TILE_WIDTH - 10, walkwayRows * Config.TILE_HEIGHT));
        ZooSection.instance.AddVisitorGroup(_visitorGroup);

        // Collidables must be created before workers, because CreateWorkers rejects spots that
        // CheckPointHit reports as occupied. This call also sets _padCenter, which the later steps
        // need.
        CreateHelipadCollidables();
        CreateWorkers();
        
        ListenForUpdate(HandleUpdate);
        
        // The mode is set directly and applied with zero duration, so the lot starts already
        // tinted instead of fading in.
        _zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
        UpdateMode(0f);
        
        // Runs once now so an aircraft for the current region is parked immediately. Because
        // _region starts null, no fly-down sound plays.
        HandleUpdate();
        
        _rescueButton = new SimpleButton(string.Empty, 50, 40, SimpleButtonColor.Cyan, false);
        _rescueButton.SetPosition(_padCenter.x + Config.LOT_X, _padCenter.y + Config.LOT_Y + 10);
        this.AddChild(_rescueButton);
        // The button is invisible but still takes taps over the pad. It is enabled only while a
        // region is selected.
        _rescueButton.alpha = 0f;
        _rescueButton.SetEnableCheck(() => {
            return Core.playerData.currentRegion != null;
        });
        _rescueButton.SignalTap += (SimpleButton resB) => {
            // The region is read at tap time, so the popup always describes the current selection.
            RegionData region = Core.playerData.currentRegion;
           
            if (region == null) {
                return;
            }
            
            AlertPopup alert = new AlertPopup("Go on a rescue?", "Spend " + DZUtils.Commafy(region.GetExploreCost().ToString()) + " coins to rescue\n from the " + region.title + " region?", 90, true);
            alert.needsCoinsLabel = true;
            alert.okButton.canTapWhileDisabled = true;
            // OK is enabled only when coins cover the explore cost. Tapping it while disabled
            // shows the needs-coins prompt instead.
            alert.okButton.SetEnableCheck(() => {
                return Core.playerData.coins >= region.GetExploreCost();
            });
            alert.okButton.SignalDisabledTap += (SimpleButton b) => {
                DZUtils.ShowNeedsCoins();
            };
            // On confirm: pay for the trip, switch to the Explore section for that region, and
            // start the aircraft's take-off tween.
            alert.okButton.SignalTap += (SimpleButton b) => {
                region.PurchaseRescueTrip();
                Core.sectionManager.ShowSection(SectionType.Explore, region, 1f);
                FlyAircraftUp();
            };
            Core.popupManager.ShowPopup(alert);
        };
    }
    
    void CreateHelipadCollidables() {
        float w = Config.LOT_WIDTH;
        float h = Config.LOT_VISIBLE_HEIGHT;
        
        string key = "Region/Helipad/";

        // gx is 24, half the 44-unit ground width plus 2. gh is just under half the visible
        // height. The objects and asphalt below are positioned relative to these two values.
        float gw = 44;
        float gh = h / 2 - 15;
        float gx = gw / 2 + 2;

        CollidableData towerD = new CollidableData(key + "tower", new RXRect(-40f, -35f, 80f, 35f)).SetAnchor(0.5f, 0.5f);
        CollidableData hangarD = new CollidableData(key + "hangar", new RXRect(-27f, -66f, 54f, 75f)).SetAnchor(0.5f, 0.8f);
        CollidableData truckD = new CollidableData(key + "vehicles/truck", new RXRect(-11f, -9f, 22f, 10f)).SetAnchor(0.5f, 0.5f);
        CollidableData treeD = new CollidableData("Region/Entrance/objects/tree", new RXRect(-3f, -1f, 6, 3));
        CollidableData coneD = new CollidableData("Region/Construction/cone", new RXRect(-5f, 0f, 10, 6));
        
        // The tower is placed near the right edge, in the area the fence leaves free via
        // TOWER_WIDTH.
        AddCollidable(towerD, w - 34.5f + 1, 54);
        AddCollidable(hangarD, gx, gh + 75);
        AddCollidable(truckD, gx + 22, gh + 10);

        AddCollidable(treeD, gx - 16, gh - 12);
        AddCollidable(treeD, gx - 16 + 32, gh - 12);
        AddCollidable(treeD, gx - 16 + 32 + 32, gh - 12);

        AddCollidable(coneD, gx + 22 + 12, gh + 7);
        AddCollidable(coneD, gx - 11, gh - 4);
        
        // Width of the repeating road piece. Each asphalt piece below is anchored at the right
        // edge of the previous one, so changing this shifts every later piece and the pad.
        float asphalt1W = (27 + Config.LOT_WIDTH - 101) / 2f;
        
        FSprite asphalt0 = new FSprite(key + "asphalt0");
        asphalt0.SetPosition(gx, gh + 4f);
        _colorableSprites.Add(asphalt0);
        _backgroundContainer.AddChild(asphalt0);
        
        FRepeatMeshSprite asphalt1 = new FRepeatMeshSprite(key + "asphalt1", asphalt1W, 20f);
        asphalt1.SetAnchor(0f, 0.5f);
        asphalt1.SetPosition(asphalt0.x + asphalt0.width / 2, asphalt0.y - 0.5f);
        _colorableMeshNodes.Add(asphalt1);
        _backgroundContainer.AddChild(asphalt1);
        
        FSprite asphalt2 = new FSprite(key + "asphalt2");
        asphalt2.SetPosition(asphalt1.x + asphalt1.width, asphalt1.y + 2f);
        asphalt2.SetAnchor(0f, 0.5f);
        _colorableSprites.Add(asphalt2);
        _backgroundContainer.AddChild(asphalt2);
        
        FSprite asphalt3 = new FSprite(key + "asphalt3");
        asphalt3.SetPosition(asphalt2.x + asphalt2.width, asphalt2.y - 2f);
        asphalt3.SetAnchor(0f, 0.5f);
        _colorableSprites.Add(asphalt3);
        _backgroundContainer.AddChild(asphalt3);
        
        FRepeatMeshSprite asphalt4 = new FRepeatMeshSprite(key + "asphalt4", 13, gh - 45);
        asphalt4.SetAnchor(0, 1);
        asphalt4.SetPosition(asphalt3.x + 4, asphalt3.y - asphalt3.height / 2);
        _colorableMeshNodes.Add(asphalt4);
        _backgroundContainer.AddChild(asphalt4);
        
        FSprite pad = new FSprite(key + "asphalt_pad");
        // The pad sits 28 above the middle of asphalt2. _padCenter is 5 below the pad's centre.
        pad.SetPosition(asphalt2.x + asphalt2.width / 2, asphalt2.y + asphalt2.height / 2 + 28);
        pad.SetAnchor(0.5f, 0.5f);
        _colorableSprites.Add(pad);
        _backgroundContainer.AddChild(pad);
        
        _padCenter = new Vector2(pad.x, pad.y - 5);
        
        // The lights are placed in symmetric pairs around the pad centre: at ±36 on the sides, and
        // at ±6 above and below.
        FSprite light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x - 36f, _padCenter.y + 4f);
        _backgroundContainer.AddChild(light);
        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x - 36f, _padCenter.y + 10f);
        _backgroundContainer.AddChild(light);

        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x + 36f, _padCenter.y + 4f);
        _backgroundContainer.AddChild(light);
        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x + 36f, _padCenter.y + 10f);
        _backgroundContainer.AddChild(light);

        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x - 6f, _padCenter.y - 20);
        _backgroundContainer.AddChild(light);
        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x + 6f, _padCenter.y - 20);
        _backgroundContainer.AddChild(light);
        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x - 6f, _padCenter.y + 34);
        _backgroundContainer.AddChild(light);
        light = new FSprite(key + "light_on");
        light.SetPosition(_padCenter.x + 6f, _padCenter.y + 34);
        _backgroundContainer.AddChild(light);
        
        // A 50×20 rect centred on the pad keeps walking entities off the landing area.
        RXRect helipadBlockingRect = new RXRect(pad.x - 25, pad.y - 10, 50, 20);
        _entityArea.AddBlockingRect(helipadBlockingRect);

        LampEntity lamp;
        // The lamps belong to the shared visitor area, so they use world x (index * LOT_WIDTH) and
        // sit at the bottom of the walkway rows.
        float offsetX = index * Config.LOT_WIDTH;
        float offsetY = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
        EntityArea visitorArea = ZooSection.instance.visitorArea;

        lamp = new LampEntity(visitorArea, offsetX + 5, offsetY);
        visitorArea.AddEntity(lamp);
        _visitorCollidables.Add(lamp);
        lamp = new LampEntity(visitorArea, offsetX + Config.LOT_WIDTH + 10, offsetY + 2);
        visitorArea.AddEntity(lamp);
        _visitorCollidables.Add(lamp);
    }
    
    private CollidableEntity AddCollidable(CollidableData collidableData, float startX, float startY) {
        // Wraps the data in an entity in this lot's entity area, then registers it through the
        // overload below.
        return AddCollidable(new CollidableEntity(collidableData, _entityArea, startX, startY));
    }
    
    private CollidableEntity AddCollidable(CollidableEntity entity) {
        _entityArea.AddEntity(entity);
        return entity;
    }
    
    void CreateWorkers() {
        // Uses rejection sampling: random points are tried until the random target count is
        // reached or 299 attempts have been made. The lot can therefore end up with fewer workers
        // than requested.
        int loops = 0;
        float pad = 10f;
        int workerCount = RXRandom.Range(3, 7);
        while (_workerEntities.Count < workerCount && ++loops < 300) {
            float workerX = RXRandom.Range(0f + pad, Config.LOT_WIDTH + 50f);
            float workerY = RXRandom.Range(0f + pad, Config.LOT_HEIGHT - pad);
            // Only points not covered by an existing entity are accepted, so workers don't spawn
            // inside buildings, on the pad or on each other.
            if (!_entityArea.CheckPointHit(workerX, workerY)) {
                WorkerEntity worker = new WorkerEntity(_entityArea, workerX, workerY, WorkerEntity.WorkerType.Helipad);
                _entityArea.AddEntity(worker);
                _workerEntities.Add(worker);
            }
        }
    }
    
    void HandleUpdate() {
        // The countdown keeps running because each bubble resets it to 3–12 seconds. The first
        // bubble comes after 1–10 seconds from the constructor.
        if (timeUntilNextBubble > 0) {
            timeUntilNextBubble -= Time.deltaTime;
            if (timeUntilNextBubble <= 0) {
                WorkerEntity worker = RXRandom.GetRandomItem(_workerEntities);
                string saying = Config.HELIPAD_WORKER_SAYINGS.GetRandomItem();
                if (_zooMode == ZooMode.Disco) {
                    saying += "!!";
                }
                // The bubble is told whether the worker stands in the left half of the lot.
                // Bubbles are added to the section-wide bubble container rather than to the lot.
                MooBubble bubble = new MooBubble(worker, worker.x < Config.LOT_WIDTH / 2f, saying, MooBubbleType.Animal);
                ZooSection.instance.bubbleContainer.AddChild(bubble);
                timeUntilNextBubble = RXRandom.Range(3f, 12f);
            }
        }

		// Compares region references each frame, so the aircraft is rebuilt only when the
		// selection actually changes, including a change to or from null.
		if (_region != Core.playerData.currentRegion) {
            // This is true whenever the previous region was null, not only on the first call. In
            // those cases the new aircraft appears without the fly-down sound.
            bool firstSet = _region == null;
			_region = Core.playerData.currentRegion;
			
            // Remove Aircraft if Need to
			if (_aircraftEntity != null) {
                // The particle burst is shown at the old aircraft's position before it is removed.
                Vector2 particlePos = Core.sectionEffectManager.OtherToLocal(_aircraftEntity.aircraft, Vector2.zero);
                Core.sectionEffectManager.ShowParticleBurst(particlePos.x, particlePos.y, 25, "Extra/Particle_Lumpy", new Color[] { Color.white, Color.yellow });
                _entityArea.RemoveEntity(_aircraftEntity);
				_aircraftEntity = null;
			}
			
            // Add Aircraft if Need to
			if (_region != null) {
				// The aircraft is parked at the pad centre plus the per-aircraft offsets from its
				// data.
				_aircraftEntity = new AircraftEntity(_region.aircraft, _entityArea, _padCenter.x + _region.aircraft.xOffset, _padCenter.y + _region.aircraft.yOffset);
				_entityArea.AddEntity(_aircraftEntity);
                if (!firstSet) {
                    FXPlayer.FlyAircraftDown(_region.aircraft);
                }
			}
		}
    }
    
    public void FlyAircraftDown() {
        if (_aircraftEntity == null) {
            return;
        }

        // Any running take-off or landing tween is killed first, so two tweens don't fight over y.
        Go.killAllTweensWithTarget(_aircraftEntity.aircraft);
        // The aircraft is lifted by LOT_HEIGHT − _padCenter.y and then eased back to 0 over 2.4 s.
        // AircraftEntity.Update shrinks and fades the shadow with this height.
        _aircraftEntity.aircraft.y = Config.LOT_HEIGHT - _padCenter.y;
        Go.to(_aircraftEntity.aircraft, 2.4f, new TweenConfig().y(0f).setEaseType(EaseType.QuadOut));
        
        FXPlayer.FlyAircraftDown(_aircraftEntity.aircraft.data);
    }
    
    public void FlyAircraftUp() {
        if (_aircraftEntity == null) {
            return;
        }
        
        Go.killAllTweensWithTarget(_aircraftEntity.aircraft);
        // The reverse of FlyAircraftDown: it rises to the same height over 1.2 s with an ease that
        // accelerates.
        Go.to(_aircraftEntity.aircraft, 1.2f, new TweenConfig().y(Config.LOT_HEIGHT - _padCenter.y).setEaseType(EaseType.QuadIn));
        
        FXPlayer.FlyAircraftUp(_aircraftEntity.aircraft.data);
    }
    
	public override void UpdateMode(float duration) {	
        Color c;
        if (_zooMode == ZooMode.Disco) {
            c = DZColors.DISCO_TINT;
        }
        else {
            c = Color.white;
        }
        
        DZUtils.GoToColor(_floorTileMap, duration, c);
        DZUtils.GoToColor(_walkwayTileMap, duration, c);
		DZUtils.GoToColor(_rightWall, duration, c);
		DZUtils.GoToColor(_bottomWall, duration, c);

        // The entity area receives the mode as well, so its entities follow the tint change.
        _entityArea.GoToMode(_zooMode, duration);

        for (int i=0; i<_colorableSprites.Count; ++i) {
            DZUtils.GoToColor(_colorableSprites[i], duration, c);
        }
        for (int i=0; i<_colorableMeshNodes.Count; ++i) {
            DZUtils.GoToColor(_colorableMeshNodes[i], duration, c);
        }
    }
    
    public override string GetVisitorSaying() {
        return Config.HELIPAD_VISITOR_SAYINGS.GetRandomItem();
    }
    
    public override void Destroy() {
        // The lamps, the fence blocking rect and the visitor group were registered outside this
        // lot, so each is removed here.
        for (int i=0; i<_visitorCollidables.Count; ++i) {
            ZooSection.instance.visitorArea.RemoveEntity(_visitorCollidables[i]);
        }
        ZooSection.instance.visitorArea.RemoveBlockingRect(_bottomWallRect);
        ZooSection.instance.RemoveVisitorGroup(_visitorGroup);
        _backgroundContainer.RemoveFromContainer();
    }

}
