using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Visitors walking within a rect of the zoo's visitor area (world x). Now and then one says what
/// its lot gives, and while the lot is the active one a visitor may tip a coin that flies down
/// beside it and waits for a tap.
/// </summary>
public class VisitorGroup
{
	private static HopperConfig WALK = new HopperConfig(5f, 12f);

	private List<SpriteEntity> _visitors = new List<SpriteEntity>();

	private List<Hopper> _hoppers = new List<Hopper>();
	private RXRect _area;
	private float _timeUntilBubble = RXRandom.Range(1f, 6f);
	private float _timeUntilTip = RXRandom.Range(Config.TIME_BETWEEN_VISITOR_TIPS_MIN, Config.TIME_BETWEEN_VISITOR_TIPS_MAX);

	public VisitorGroup(int count, RXRect area)
	{
		_area = area;
		EntityArea entityArea = ZooSection.instance.visitorArea;
		for (int i = 0; i < count; i++) {
			Vector2 spot = GetFreeSpot();
			SpriteEntity visitor = new SpriteEntity("Visitors/visitor" + RXRandom.Range(0, 8), "Extra/animal_shadow", entityArea, spot.x, spot.y);
			Hopper hopper = new Hopper(visitor, WALK);
			hopper.bounds = area;
			hopper.jumpHeight = 1f;
			entityArea.AddEntity(visitor);
			_visitors.Add(visitor);
			_hoppers.Add(hopper);
		}
	}

	private Vector2 GetFreeSpot()
	{
		Vector2 spot;
		int tries = 20;
		do {
			spot = new Vector2(RXRandom.Range(_area.x, _area.x + _area.width), RXRandom.Range(_area.y, _area.y + _area.height));
		} while (ZooSection.instance.visitorArea.CheckPointHit(spot.x, spot.y) && --tries > 0);
		return spot;
	}

	/// <summary>
	/// Run by the zoo each frame.
	/// </summary>
	public void Update()
	{
		for (int i = 0; i < _visitors.Count; i++) {
			SpriteEntity visitor = _visitors[i];
			_hoppers[i].Update();
			visitor.Update();
			visitor.mainSprite.y += _hoppers[i].jumpY;
			if (_hoppers[i].isMoving) {
				visitor.mainSprite.scaleX = _hoppers[i].speedX < 0 ? -1 : 1;
			}
		}
		// The lot is found from the rect's left edge, in world x.
		Lot lot = ZooSection.instance.GetLotDatas()[(int)(_area.x / Config.LOT_WIDTH)].lot;
		if ((_timeUntilBubble -= Time.deltaTime) <= 0) {
			_timeUntilBubble = RXRandom.Range(3f, 10f);
			Say(RXRandom.GetRandomItem(_visitors), lot.GetVisitorSaying(), MooBubbleType.Visitor);
		}
		if ((_timeUntilTip -= Time.deltaTime) <= 0) {
			_timeUntilTip = RXRandom.Range(Config.TIME_BETWEEN_VISITOR_TIPS_MIN, Config.TIME_BETWEEN_VISITOR_TIPS_MAX);
			if (lot.index == ZooSection.instance.GetActiveLotIndex() && RXRandom.Float() < Config.CHANCE_OF_VISITOR_TIP) {
				Tip(RXRandom.GetRandomItem(_visitors));
			}
		}
	}

	private void Say(SpriteEntity visitor, string text, MooBubbleType bubbleType)
	{
		bool isOnLeft = visitor.x % Config.LOT_WIDTH < Config.LOT_WIDTH / 2f;
		ZooSection.instance.bubbleContainer.AddChild(new MooBubble(visitor, isOnLeft, text, bubbleType));
	}

	/// <summary>
	/// The coin is the biggest one not above a tenth of the zoo's income per minute.
	/// </summary>
	private void Tip(SpriteEntity visitor)
	{
		Say(visitor, Config.TIP_VISITOR_SAYINGS.GetRandomItem(), MooBubbleType.Tip);
		double value = Core.accountant.GetTotalCoinsPerMinute() / 10;
		CoinType coinType = CoinType.Coin1;
		foreach (CoinType type in CoinType.allCoinTypes) {
			if (type.coins > coinType.coins && type.coins <= value) {
				coinType = type;
			}
		}
		Vector2 spot = GetFreeSpot();
		EntityArea entityArea = ZooSection.instance.visitorArea;
		entityArea.AddEntity(new TipCoinEntity(coinType, entityArea, visitor.x, visitor.y, (visitor.x * 2 + spot.x) / 3, (visitor.y * 2 + spot.y) / 3));
	}

	/// <summary>
	/// Takes the visitors out of the area.
	/// </summary>
	public void Destroy()
	{
		foreach (SpriteEntity visitor in _visitors) {
			ZooSection.instance.visitorArea.RemoveEntity(visitor);
		}
	}
}
