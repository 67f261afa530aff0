/*
 * Builds the entrance lot's view: a concrete floor in the background stage, plus fixtures and
 * visitors added to the zoo's shared visitor area within this lot's stretch of it. Positions are
 * given in lot coordinates and shifted right by index lot widths. Every entity added is
 * remembered, so Destroy can take it back out of the shared area along with the visitor group and
 * floor. UpdateMode tints the floor for a disco.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The zoo's entrance: a square under an archway with a fountain in the middle, benches, lamps,
/// trees and bins, all in the shared visitor area, where visitors stroll.
/// </summary>
public class EntranceLot : Lot
{
	private FContainer _backgroundContainer;
	private FRepeatMeshSprite _floor;
	private VisitorGroup _visitorGroup;
	private List<Entity> _visitorEntities = new List<Entity>();

	public EntranceLot(EntranceLotData lotData, int index) : base(lotData, index)
	{
		Core.backgroundStage.AddChild(_backgroundContainer = new FContainer());
		_backgroundContainer.x = index * Config.LOT_WIDTH + Config.LOT_X;
		_backgroundContainer.y = Config.LOT_Y;
		_backgroundContainer.AddChild(_floor = new FRepeatMeshSprite("Walls/concrete", Config.LOT_WIDTH, Config.LOT_HEIGHT + 5));
		_floor.SetAnchor(0, 0);

		float w = Config.LOT_WIDTH;
		float h = Config.LOT_VISIBLE_HEIGHT;
		float midY = h / 2;
		EntityArea area = ZooSection.instance.visitorArea;
		Add(new CollidableData("Region/Entrance/archway", new RXRect(0, 0, 0, 0)), w / 2, h - 40);
		Add(new FountainEntity(area, 0, 0), w / 2, midY);
		Add(EntranceCD.benchLeftCD, 14, midY);
		Add(EntranceCD.benchRightCD, w - 14, midY);
		Add(EntranceCD.garbageCanCD, 14, midY - 20);
		Add(EntranceCD.garbageCanCD, w - 14, midY - 20);
		// These are two mirrored columns, 24 in from each edge, each with a lamp 40 above and 50
		// below the middle and a tree 30 below the top.
		foreach (float x in new float[] { 24, w - 24 }) {
			Add(new LampEntity(area, 0, 0), x, midY + 40);
			Add(new LampEntity(area, 0, 0), x, midY - 50);
			Add(EntranceCD.smallTreeCD, x, h - 30);
		}

		_visitorGroup = new VisitorGroup(RXRandom.Range(6, 12), new RXRect(index * w, -5, w, h - 50));
		ZooSection.instance.AddVisitorGroup(_visitorGroup);

		// The mode is read at build time, so a lot made during a disco starts tinted; a zero
		// duration applies the tint at once.
		_zooMode = Core.accountant.IsDisco() ? ZooMode.Disco : ZooMode.Normal;
		UpdateMode(0);
	}

	private void Add(CollidableData collidableData, float x, float y)
	{
		Add(new CollidableEntity(collidableData, ZooSection.instance.visitorArea, 0, 0), x, y);
	}

	/// <summary>
	/// Places the entity at x, y in the lot (turned into visitor-area x) and adds it.
	/// </summary>
	private void Add(Entity entity, float x, float y)
	{
		// Lot x becomes visitor-area x: with index 3 and x 14, the entity lands at 3 * LOT_WIDTH +
		// 14.
		entity.x = index * Config.LOT_WIDTH + x;
		entity.y = y;
		entity.Update();
		ZooSection.instance.visitorArea.AddEntity(entity);
		// The area is shared and outlives the lot, so this list is what Destroy removes.
		_visitorEntities.Add(entity);
	}

	public override void UpdateMode(float duration)
	{
		DZUtils.GoToColor(_floor, duration, _zooMode == ZooMode.Disco ? DZColors.DISCO_TINT : Color.white);
	}

	public override string GetVisitorSaying()
	{
		return Config.ENTRANCE_VISITOR_SAYINGS.GetRandomItem();
	}

	public override void Destroy()
	{
		ZooSection.instance.RemoveVisitorGroup(_visitorGroup);
		_backgroundContainer.RemoveFromContainer();
		foreach (Entity entity in _visitorEntities) {
			ZooSection.instance.visitorArea.RemoveEntity(entity);
		}
	}
}
