using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lot of one pen: its animals hop in the pen above the walkway, asleep while the pen sleeps
/// and dancing in a disco; while it builds, workers stand in it instead, among dirt and cones; a
/// pedestal trophy stands at the gate once it is full. Animals hiding here from a missing-animal
/// incident hop among the others. A tap on a sleeping pen wakes it.
/// </summary>
public class PenLot : Lot
{
	public new PenLotData lotData;

	private PenData _penData;
	private PenMode _penMode;
	private FContainer _backgroundContainer;
	private List<FMeshNode> _colorables = new List<FMeshNode>();
	private EntityArea _entityArea;
	private List<Entity> _contents = new List<Entity>();
	private List<Entity> _speakers = new List<Entity>();
	private VisitorGroup _visitorGroup;
	private float _timeUntilNextBubble = RXRandom.Range(1f, 10f);

	public PenLot(PenLotData lotData, int index) : base(lotData, index)
	{
		this.lotData = lotData;
		_penData = lotData.penData;
		RegionTheme theme = _penData.animalData.region.theme;
		float groundY = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;

		AddChild(_entityArea = new EntityArea());
		_entityArea.SetPosition(Config.LOT_X, Config.LOT_Y);
		_entityArea.bounds = new RXRect(10, groundY + 12, Config.LOT_WIDTH - 20 - Config.WALL_WIDTH, Config.LOT_VISIBLE_HEIGHT - groundY - 28);

		// The background lies on the shared background stage, placed by lot index. A pen's path
		// and the region's things in it lie the same way each time.
		Core.backgroundStage.AddChild(_backgroundContainer = new FContainer());
		_backgroundContainer.x = index * Config.LOT_WIDTH + Config.LOT_X;
		_backgroundContainer.y = Config.LOT_Y;
		RXRandom.PushSeed(_penData.animalData.allIndex);
		FSimpleTileMap ground = CreateGround(theme, rows - Config.WALKWAY_ROWS);
		ground.y = groundY;
		foreach (CollidableData collidableData in theme.collidables) {
			_entityArea.AddEntity(new CollidableEntity(collidableData, _entityArea, RandomX(), RandomY()));
		}
		RXRandom.PopSeed();
		FRepeatMeshSprite wall = new FRepeatMeshSprite("Walls/wallR", Config.WALL_WIDTH, Config.LOT_VISIBLE_HEIGHT - groundY + 2);
		wall.SetPosition(Config.LOT_WIDTH - Config.WALL_WIDTH, groundY);
		FSimpleTileMap walkway = new FSimpleTileMap(RXArrayUtil.CreateArrayFilledWithItem(Futile.atlasManager.GetElementWithName("Walls/concrete"), cols * Config.WALKWAY_ROWS), cols, Config.WALKWAY_ROWS, Config.TILE_WIDTH, Config.TILE_HEIGHT);
		_colorables.AddRange(new FMeshNode[] { ground, wall, walkway });
		foreach (FMeshNode node in _colorables) {
			node.SetAnchor(0, 0);
			_backgroundContainer.AddChild(node);
		}
		FRepeatMeshSprite fence = new FRepeatMeshSprite("Walls/fence", Config.LOT_WIDTH, 16);
		fence.SetAnchor(0, 0);
		fence.y = groundY;
		_entityArea.frontContainer.AddChild(fence);
		_colorables.Add(fence);

		_visitorGroup = new VisitorGroup(RXRandom.Range(2, 6), new RXRect(index * Config.LOT_WIDTH, -5, Config.LOT_WIDTH, groundY));
		ZooSection.instance.AddVisitorGroup(_visitorGroup);

		_zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
		UpdatePen(0);
		ListenForUpdate(HandleUpdate);
	}

	/// <summary>
	/// The region's tiles, bottom row first, with a path from the gate that turns to one side.
	/// </summary>
	private FSimpleTileMap CreateGround(RegionTheme theme, int groundRows)
	{
		int gateCol = cols / 2;
		int turnRow = RXRandom.Range(2, groundRows - 2);
		TileSide exitSide = RXRandom.Bool() ? TileSide.Left : TileSide.Right;
		FAtlasElement[] tiles = new FAtlasElement[cols * groundRows];
		for (int row = 0; row < groundRows; row++) {
			for (int col = 0; col < cols; col++) {
				PathShape shape = PathShape.None;
				if (col == gateCol && row < turnRow) {
					shape = PathShape.TopBottom;
				} else if (col == gateCol && row == turnRow) {
					shape = exitSide == TileSide.Left ? PathShape.BottomLeft : PathShape.BottomRight;
				} else if (row == turnRow && (col < gateCol) == (exitSide == TileSide.Left)) {
					shape = PathShape.LeftRight;
				}
				tiles[row * cols + col] = Futile.atlasManager.GetElementWithName(GetTileName(theme, shape));
			}
		}
		return new FSimpleTileMap(tiles, cols, groundRows, Config.TILE_WIDTH, Config.TILE_HEIGHT);
	}

	private static string GetTileName(RegionTheme theme, PathShape shape)
	{
		switch (shape) {
			case PathShape.TopBottom: return theme.pathTB;
			case PathShape.LeftRight: return theme.pathLR;
			case PathShape.TopLeft: return theme.pathTL;
			case PathShape.TopRight: return theme.pathTR;
			case PathShape.BottomLeft: return theme.pathBL;
			case PathShape.BottomRight: return theme.pathBR;
		}
		return theme.empty;
	}

	private float RandomX()
	{
		return RXRandom.Range(_entityArea.bounds.x, _entityArea.bounds.x + _entityArea.bounds.width);
	}

	private float RandomY()
	{
		return RXRandom.Range(_entityArea.bounds.y, _entityArea.bounds.y + _entityArea.bounds.height);
	}

	/// <summary>
	/// Follows the pen's mode; the pen is filled anew when it starts or stops building.
	/// </summary>
	private void UpdatePen(float duration)
	{
		PenMode penMode = _penData.penMode;
		if (_penMode == PenMode.None || (penMode == PenMode.Building) != (_penMode == PenMode.Building)) {
			Fill(penMode == PenMode.Building);
		}
		_penMode = penMode;
		UpdateMode(duration);
	}

	private void Fill(bool isBuilding)
	{
		foreach (Entity entity in _contents) {
			_entityArea.RemoveEntity(entity);
		}
		_contents.Clear();
		_speakers.Clear();
		if (isBuilding) {
			float centreX = _entityArea.bounds.x + _entityArea.bounds.width / 2;
			float centreY = _entityArea.bounds.y + _entityArea.bounds.height / 2;
			Add(new CollidableEntity(GardenLot.dirtLumpCD, _entityArea, centreX, centreY), false);
			Add(new CollidableEntity(GardenLot.coneCD, _entityArea, centreX - 24, centreY - 10), false);
			Add(new CollidableEntity(GardenLot.coneCD, _entityArea, centreX + 24, centreY - 10), false);
			for (int i = 0; i < 3; i++) {
				Add(new WorkerEntity(_entityArea, RandomX(), RandomY(), WorkerEntity.WorkerType.Construction), true);
			}
			return;
		}
		if (_penData.count == Config.MAX_ANIMALS_PER_PEN) {
			TrophyType trophyType = TrophyType.GetTrophyTypeForFreedCount(_penData.animalData.GetFreedCount());
			Add(new TrophyEntity(_penData.animalData, trophyType, false, _entityArea, Config.LOT_WIDTH / 2, _entityArea.bounds.y, true), false);
		}
		// The animals a missing-animal incident hides in other pens are missing from its start pen.
		MissingAnimalIncident incident = Core.incidentManager.currentIncident as MissingAnimalIncident;
		int hiddenCount = incident != null && incident.startPen == _penData ? incident.endPens.Count : 0;
		for (int i = 0; i < _penData.count - hiddenCount; i++) {
			AddAnimal(_penData.animalData, RandomY());
		}
	}

	private void Add(Entity entity, bool isSpeaker)
	{
		_entityArea.AddEntity(entity);
		_contents.Add(entity);
		if (isSpeaker) {
			_speakers.Add(entity);
		}
	}

	/// <summary>
	/// Brings one animal in at startY, somewhere along the pen.
	/// </summary>
	public AnimalEntity AddAnimal(AnimalData animalData, float startY)
	{
		AnimalEntity animal = new AnimalEntity(animalData, _entityArea, RandomX(), startY);
		Add(animal, true);
		return animal;
	}

	/// <summary>
	/// A sleeping pen wakes with its awake timer full for its level; the accountant then sets its mode.
	/// </summary>
	public void HandleTap()
	{
		if (_penData.penMode == PenMode.Sleeping) {
			_penData.awakeTimer.ticksLeft = _penData.levelMaxAwakeTicks;
			Core.accountant.ForceAdvance(0);
		}
	}

	private void HandleUpdate()
	{
		if (_penData.penMode != _penMode) {
			UpdatePen(Config.PEN_MODE_TRANSITION_DURATION);
		}
		if ((_timeUntilNextBubble -= Time.deltaTime) <= 0 && _speakers.Count > 0) {
			_timeUntilNextBubble = RXRandom.Range(3f, 12f);
			Entity speaker = RXRandom.GetRandomItem(_speakers);
			// An animal that hides here from another pen keeps quiet.
			if (speaker is AnimalEntity && ((AnimalEntity)speaker).isMissing) {
				return;
			}
			RXStockpile<string> sayings = _penMode == PenMode.Building ? Config.CONSTRUCTION_WORKER_SAYINGS : _penMode == PenMode.Sleeping ? Config.SLEEPING_ANIMAL_SAYINGS : _penData.animalData.sayings;
			ZooSection.instance.bubbleContainer.AddChild(new MooBubble(speaker, speaker.x < Config.LOT_WIDTH / 2f, sayings.GetRandomItem(), MooBubbleType.Animal));
		}
	}

	public override void UpdateMode(float duration)
	{
		Color color = _penMode == PenMode.Sleeping ? DZColors.SLEEP_TINT : _zooMode == ZooMode.Disco ? DZColors.DISCO_TINT : Color.white;
		foreach (FMeshNode node in _colorables) {
			DZUtils.GoToColor(node, duration, color);
		}
		_entityArea.GoToMode(_zooMode, _penMode, duration);
	}

	public override string GetVisitorSaying()
	{
		switch (_penMode) {
			case PenMode.Building: return Config.CONSTRUCTION_VISITOR_SAYINGS.GetRandomItem();
			case PenMode.Sleeping: return Config.SLEEPING_VISITOR_SAYINGS.GetRandomItem();
			case PenMode.Discoing: return Config.PEN_COMMON_VISITOR_DISCO_SAYINGS.GetRandomItem();
		}
		return (RXRandom.Bool() ? _penData.animalData.visitorSayings : Config.PEN_COMMON_VISITOR_SAYINGS).GetRandomItem();
	}

	public override void Destroy()
	{
		ZooSection.instance.RemoveVisitorGroup(_visitorGroup);
		_backgroundContainer.RemoveFromContainer();
	}
}
