/*
 * Builds one statue-garden lot: a central concrete path between two grass strips, a
 * WALKWAY_ROWS-deep walkway with the garden starting at its far edge, fences and path walls, plus
 * trees, statues or dirt piles, lamps and benches. Scenery lives in two places. The lot's own
 * EntityArea is a child of the lot. Shared world objects (a background container on
 * Core.backgroundStage, blocking rects, visitor-area entities and a visitor group) are offset by
 * index × LOT_WIDTH, and Destroy must undo those registrations. UpdateMode tints all of it for
 * disco or normal mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class GardenLot : Lot {

	public GardenLotData lotData;

	/// <summary>
	/// Lives on Core.backgroundStage rather than under the lot, so Destroy has to remove it
	/// explicitly.
	/// </summary>
	FContainer _backgroundContainer;
	FRepeatMeshSprite _pathTileMap;
	FRepeatMeshSprite _grassLeft;
	FRepeatMeshSprite _grassRight;
	FRepeatMeshSprite _leftFence;
	FRepeatMeshSprite _rightFence;
	FRepeatMeshSprite _leftPathWall;
	FRepeatMeshSprite _rightPathWall;
	FSimpleTileMap _walkwayTileMap;

	/// <summary>
	/// Cover both grass strips in visitor-area coordinates; added to the visitor area in the
	/// constructor and removed in Destroy.
	/// </summary>
	RXRect _leftBlockingRect;
	RXRect _rightBlockingRect;

	/// <summary>
	/// Shared by every garden lot; each rect is a hit area relative to the entity's position, and
	/// the dirt pile uses a zero-size rect and is set to the back.
	/// </summary>
	public static CollidableData smallTreeCD = new CollidableData("Garden/Tree", new RXRect(-3, -1, 6, 3));
	public static CollidableData dirtPileCD = new CollidableData("Garden/DirtPile", new RXRect(0, 0, 0, 0)).SetShouldBeAtBack(true).SetAnchor(0.5f, 0.5f);
	public static CollidableData coneCD = new CollidableData("Garden/Cone", new RXRect(-5, 0, 10, 6));
	public static CollidableData dirtLumpCD = new CollidableData("Garden/DirtLump", new RXRect(-10, 0, 20, 16));

	List<FSprite> _colorableSprites = new List<FSprite>();
	/// <summary>
	/// Entities this lot put into the shared visitor area; Destroy removes each of them.
	/// </summary>
	public List<CollidableEntity> _visitorCollidables = new List<CollidableEntity>();

	public static int parkingLotSeed = -1;

	VisitorGroup _visitorGroup;

	public float timeUntilNextBubble;

	public float grassWidth;

	public EntityArea _entityArea;

	public GardenLot(GardenLotData lotData, int index) : base(lotData, index) {

		this.lotData = lotData;

		AddChild(_entityArea = new EntityArea());
		_entityArea.x = Config.LOT_X;
		_entityArea.y = Config.LOT_Y;

		// Entity area should not be the walkway area. Should not be above the walkway!
		float targetWidth = Config.LOT_WIDTH - 22;
		float targetHeight = Config.LOT_VISIBLE_HEIGHT - 4;
		// Bounds are lot-local: 11 is trimmed from each side and 4 from the far edge, starting 4
		// past the walkway. For example, LOT_WIDTH 160 gives x 11 to 149, and a visible height of
		// 200 with a 40-deep walkway gives y 44 to 196.
		_entityArea.bounds.x = (Config.LOT_WIDTH - targetWidth) / 2;
		_entityArea.bounds.width = targetWidth;
		_entityArea.bounds.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT + 4;
		_entityArea.bounds.height = targetHeight - _entityArea.bounds.y;

		// The grass strips split whatever width the path leaves; e.g. a 160-wide lot with a
		// 60-wide path gives 50 per side.
		grassWidth = (Config.LOT_WIDTH - Config.GARDEN_PATH_WIDTH) / 2f;
		timeUntilNextBubble = RXRandom.Range(1f, 10f);

		// Initialize grass container
		Core.backgroundStage.AddChild(_backgroundContainer = new FContainer());
		// The background x includes index × LOT_WIDTH because it sits on a shared stage, not
		// inside the lot.
		_backgroundContainer.x = (index * Config.LOT_WIDTH) + Config.LOT_X;
		_backgroundContainer.y = 0 + Config.LOT_Y;

		// Initialize the grass on the left
		_grassLeft = new FRepeatMeshSprite("Region/Farm/bg/empty", grassWidth, Config.LOT_HEIGHT + 5);
		_grassLeft.SetAnchor(0, 0);
		_grassLeft.x = 0;
		_grassLeft.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_backgroundContainer.AddChild(_grassLeft);

		// Initialize the grass on the right
		_grassRight = new FRepeatMeshSprite("Region/Farm/bg/empty", grassWidth, Config.LOT_HEIGHT);
		_grassRight.SetAnchor(0, 0);
		_grassRight.x = Config.LOT_WIDTH - grassWidth;
		_grassRight.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_backgroundContainer.AddChild(_grassRight);

		// The path is 6 wider than GARDEN_PATH_WIDTH and shifted 3 left, so it overlaps 3 into
		// each grass strip; with the 160/60 example it spans 47 to 113.
		_pathTileMap = new FRepeatMeshSprite("Walls/concrete", Config.GARDEN_PATH_WIDTH + 6, Config.LOT_HEIGHT);
		_pathTileMap.SetAnchor(0, 0);
		_pathTileMap.x = (Config.LOT_WIDTH / 2f) - (Config.GARDEN_PATH_WIDTH / 2) - 3;
		_pathTileMap.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_backgroundContainer.AddChild(_pathTileMap);

		// Initialize the walkway container
		FAtlasElement[] walkwayElements = RXArrayUtil.CreateArrayFilledWithItem(Futile.atlasManager.GetElementWithName("Walls/concrete"), cols * Config.WALKWAY_ROWS);
		_backgroundContainer.AddChild(_walkwayTileMap = new FSimpleTileMap(walkwayElements, cols, Config.WALKWAY_ROWS, Config.TILE_WIDTH, Config.TILE_HEIGHT));
		_walkwayTileMap.SetAnchor(0, 0);

		// Each 16-wide wall straddles a grass/path boundary, 14 over the grass and 2 over the
		// path; with the example the left wall spans 36 to 52 and the right one 108 to 124.
		_leftPathWall = new FRepeatMeshSprite("Walls/comboWall", 16, Config.LOT_HEIGHT);
		_leftPathWall.SetAnchor(0, 0);
		_leftPathWall.x = grassWidth - 14;
		_leftPathWall.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_backgroundContainer.AddChild(_leftPathWall);

		_rightPathWall = new FRepeatMeshSprite("Walls/comboWall", 16, Config.LOT_HEIGHT);
		_rightPathWall.SetAnchor(0, 0);
		_rightPathWall.x = Config.LOT_WIDTH - grassWidth - 2;
		_rightPathWall.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_backgroundContainer.AddChild(_rightPathWall);

		// Fences are parented to the entity area's frontContainer instead of the background
		// container, so they share the entity area's lot-local offset.
		_leftFence = new FRepeatMeshSprite("Garden/Fence", grassWidth, 16);
		_leftFence.SetAnchor(0, 0);
		_leftFence.x = 0;
		_leftFence.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_entityArea.frontContainer.AddChild(_leftFence);

		_rightFence = new FRepeatMeshSprite("Garden/Fence", grassWidth, 16);
		_rightFence.SetAnchor(0, 0);
		_rightFence.x = Config.LOT_WIDTH - grassWidth;
		_rightFence.y = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		_entityArea.frontContainer.AddChild(_rightFence);

		// Blocking rects use visitor-area coordinates, with index × LOT_WIDTH but no LOT_X, which
		// matches the x given to the lamps below.
		_leftBlockingRect = new RXRect((index * Config.LOT_WIDTH), Config.WALKWAY_ROWS * Config.TILE_HEIGHT, grassWidth, Config.LOT_HEIGHT);
		_rightBlockingRect = new RXRect((index * Config.LOT_WIDTH) + Config.LOT_WIDTH - grassWidth, Config.WALKWAY_ROWS * Config.TILE_HEIGHT, grassWidth, Config.LOT_HEIGHT);

		ZooSection.instance.visitorArea.AddBlockingRect(_leftBlockingRect);
		ZooSection.instance.visitorArea.AddBlockingRect(_rightBlockingRect);

		CreateZooCollidables();
		CreateGardenCollidables();

		// Visitors for this lot: a random count from RXRandom.Range(5, 10), given a rect that
		// spans the lot's width and starts 5 below y 0.
		_visitorGroup = new VisitorGroup(RXRandom.Range(5, 10), new RXRect(index * Config.LOT_WIDTH, -5, Config.LOT_WIDTH, Config.LOT_VISIBLE_HEIGHT));
		ZooSection.instance.AddVisitorGroup(_visitorGroup);

		ListenForUpdate(HandleUpdate);

		// The mode is set before UpdateMode(0) so the initial tint applies with no fade.
		_zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
		UpdateMode(0);
	}

	/// <summary>
	/// Places benches and lamps into the shared visitor area, each tracked for Destroy. Benches go
	/// through the (data, x, y) overload, which adds index × LOT_WIDTH itself; lamps are built
	/// here, so their x carries the offset directly. Benches sit 3 inside each path edge at 45% of
	/// the garden height, and lamps sit 3.5 inside at 80% and 10%. For example, a garden 160 deep
	/// above a 40 walkway puts the benches at y 112 and the lamps at 168 and 56.
	/// </summary>
	void CreateZooCollidables() {
		// draw the volatilecollidables, all to be destroyed when user leaves.
		float leftPath = grassWidth;
		float maxY = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		float pathWidth = Config.GARDEN_PATH_WIDTH;
		float gardenHeight = Config.LOT_VISIBLE_HEIGHT - maxY;
		AddZooCollidable(EntranceCD.benchLeftCD, leftPath + 3, maxY + gardenHeight * 0.45f);
		AddZooCollidable(EntranceCD.benchRightCD, leftPath + pathWidth - 3, maxY + gardenHeight * 0.45f);

		LampEntity lamp;
		lamp = new LampEntity(ZooSection.instance.visitorArea, (index * Config.LOT_WIDTH) + leftPath + 3.5f, maxY + gardenHeight * 0.8f);
		AddZooCollidable(lamp);
		lamp = new LampEntity(ZooSection.instance.visitorArea, (index * Config.LOT_WIDTH) + leftPath + pathWidth - 3.5f, maxY + gardenHeight * 0.8f);
		AddZooCollidable(lamp);
		lamp = new LampEntity(ZooSection.instance.visitorArea, (index * Config.LOT_WIDTH) + leftPath + 3.5f, maxY + gardenHeight * 0.1f);
		AddZooCollidable(lamp);
		lamp = new LampEntity(ZooSection.instance.visitorArea, (index * Config.LOT_WIDTH) + leftPath + pathWidth - 3.5f, maxY + gardenHeight * 0.1f);
		AddZooCollidable(lamp);

		// On the path, draw a lamp.
		float walkwayTop = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		// This lamp stands on the walkway edge, 2 left of the lot's left boundary.
		lamp = new LampEntity(ZooSection.instance.visitorArea, (index * Config.LOT_WIDTH) - 2, walkwayTop);
		AddZooCollidable(lamp);
	}

	CollidableEntity AddZooCollidable(CollidableData collidableData, float startX, float startY) {
		startX += index * Config.LOT_WIDTH;
		return AddZooCollidable(new CollidableEntity(collidableData, ZooSection.instance.visitorArea, startX, startY));
	}

	CollidableEntity AddZooCollidable(CollidableEntity entity) {
		ZooSection.instance.visitorArea.AddEntity(entity);
		_visitorCollidables.Add(entity);
		return entity;
	}




	/// <summary>
	/// Lays out both grass strips. Statue rows sit at 75%, 47.5% and 20% of the garden height. Tree
	/// rows fall between them: at the midpoint of the upper pair, 3 below the midpoint of the lower
	/// pair, and 7 past the walkway. areaLeft and areaRight are the centres of the two grass
	/// strips, and both trees and statues shift 6 toward the lot's outer edges.
	/// </summary>
	void CreateGardenCollidables() {

		float minX = 0;
		float maxY = Config.WALKWAY_ROWS * Config.TILE_HEIGHT;
		float gardenHeight = Config.LOT_VISIBLE_HEIGHT - maxY;

		float topY = maxY + gardenHeight * 0.75f;
		float upperMidY = maxY + gardenHeight * 0.475f;
		float lowerMidY = maxY + gardenHeight * 0.2f;

		float areaLeft = minX + grassWidth / 2;
		float areaRight = minX + grassWidth + Config.GARDEN_PATH_WIDTH + grassWidth / 2;

		float treeLineX = 6;
		float statueLineX = 6;

		// Left trees
		AddThreeTrees(areaLeft - treeLineX, (topY + upperMidY) / 2);
		AddThreeTrees(areaLeft - treeLineX, (upperMidY + lowerMidY) / 2 - 3);
		AddThreeTrees(areaLeft - treeLineX, maxY + 7);

		// right trees
		AddThreeTrees(areaRight + treeLineX, (topY + upperMidY) / 2);
		AddThreeTrees(areaRight + treeLineX, (upperMidY + lowerMidY) / 2 - 3);
		AddThreeTrees(areaRight + treeLineX, maxY + 7);


		// Left
		AddStatue(0, areaLeft - statueLineX, topY, true);
		AddStatue(1, areaLeft - statueLineX, upperMidY, true);
		AddStatue(2, areaLeft - statueLineX, lowerMidY, true);

		// Right
		AddStatue(3, areaRight + statueLineX, topY, false);
		AddStatue(4, areaRight + statueLineX, upperMidY, false);
		AddStatue(5, areaRight + statueLineX, lowerMidY, false);

	}

	/// <summary>
	/// Adds to _entityArea at lot-local coordinates, like the overload below.
	/// </summary>
	CollidableEntity AddGardenCollidable(CollidableData collidableData, float startX, float startY) {
		return AddGardenCollidable(new CollidableEntity(collidableData, _entityArea, startX, startY));
	}

	/// <summary>
	/// This overload adds only to _entityArea and is not tracked, so garden entities go away along
	/// with the lot rather than through Destroy.
	/// </summary>
	CollidableEntity AddGardenCollidable(CollidableEntity entity) {
		_entityArea.AddEntity(entity);
		return entity;
	}

	/// <summary>
	/// Rounds y to a whole unit, then subtracts 6. A trophy is shown when the animal has any freed
	/// count or its pen holds MAX_ANIMALS_PER_PEN; a missing pen counts as 0. Otherwise a dirt pile
	/// is placed at +3 in y and flipped half the time. Two independent cone rolls of 40% and 10%
	/// give no cone 54%, one cone 42% and two cones 4% of the time.
	/// </summary>
	void AddStatue(int animalIndex, float startX, float startY, bool shouldFaceRight) {
		startY = Mathf.Round(startY);
		startY -= 6;

		AnimalData animalData = lotData.region.animalDatas[animalIndex];
		int freedCount = animalData.GetFreedCount();
		PenData penData = Core.zooData.GetPenForAnimal(animalData);
		int congaCount = penData == null ? 0 : penData.count;

		if (freedCount > 0 || congaCount == Config.MAX_ANIMALS_PER_PEN) {
			TrophyType trophyType = TrophyType.GetTrophyTypeForFreedCount(freedCount);
			AddGardenCollidable(new TrophyEntity(animalData, trophyType, shouldFaceRight, _entityArea, startX, startY));
		} else {
			startY += 3;
			CollidableEntity dirtPile = AddGardenCollidable(dirtPileCD, startX, startY);
			if (RXRandom.Float() < 0.5f) {
				dirtPile.mainSprite.scaleX = -1;
			}

			if (RXRandom.Float() < 0.4f) {
				AddGardenCollidable(coneCD, startX + RXRandom.Range(-10f, 10f), startY + RXRandom.Range(-3f, 1f));
			}
			if (RXRandom.Float() < 0.1f) {
				AddGardenCollidable(coneCD, startX + RXRandom.Range(-10f, 10f), startY + RXRandom.Range(-3f, 1f));
			}
		}
	}

	/// <summary>
	/// Three trees 12 apart, centred on startX.
	/// </summary>
	void AddThreeTrees(float startX, float startY) {
		AddGardenCollidable(smallTreeCD, startX - 12, startY);
		AddGardenCollidable(smallTreeCD, startX, startY);
		AddGardenCollidable(smallTreeCD, startX + 12, startY);
	}

	void HandleUpdate() {
	}

	/// <summary>
	/// The garden uses only the zoo-wide mode, so it picks disco tint or white and never a sleep
	/// tint. Each background piece fades over duration, then the entity area passes the mode on to
	/// its entities.
	/// </summary>
	public override void UpdateMode(float duration) {
		Color modeColor;
		if (_zooMode == ZooMode.Disco) {
			modeColor = DZColors.DISCO_TINT;
		} else {
			modeColor = Color.white;
		}

		DZUtils.GoToColor(_pathTileMap, duration, modeColor);
		DZUtils.GoToColor(_grassLeft, duration, modeColor);
		DZUtils.GoToColor(_grassRight, duration, modeColor);
		DZUtils.GoToColor(_leftFence, duration, modeColor);
		DZUtils.GoToColor(_rightFence, duration, modeColor);
		DZUtils.GoToColor(_leftPathWall, duration, modeColor);
		DZUtils.GoToColor(_rightPathWall, duration, modeColor);
		DZUtils.GoToColor(_walkwayTileMap, duration, modeColor);

		for (int i = 0; i < _colorableSprites.Count; i++) {
			DZUtils.GoToColor(_colorableSprites[i], duration, modeColor);
		}

		_entityArea.GoToMode(_zooMode, duration);
	}

	public override string GetVisitorSaying() {
		return Config.GARDEN_VISITOR_SAYINGS.GetRandomItem();
	}

	/// <summary>
	/// Undoes the constructor's shared registrations: the visitor group, the background container,
	/// every tracked visitor-area entity and both blocking rects.
	/// </summary>
	public override void Destroy() {
		ZooSection.instance.RemoveVisitorGroup(_visitorGroup);
		_backgroundContainer.RemoveFromContainer();

		for (int i = 0; i < _visitorCollidables.Count; i++) {
			ZooSection.instance.visitorArea.RemoveEntity(_visitorCollidables[i]);
		}

		ZooSection.instance.visitorArea.RemoveBlockingRect(_leftBlockingRect);
		ZooSection.instance.visitorArea.RemoveBlockingRect(_rightBlockingRect);
	}
}
