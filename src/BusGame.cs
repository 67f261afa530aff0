using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hidden bus mini-game: the bus drives in the live lanes under the oncoming ones, a tap above
/// or below it changes lane, every car left behind counts, and running into a car ends the run,
/// submits the count and goes back to the zoo.
/// </summary>
public class BusGame : Section, FMultiTouchableInterface
{
	public static BusGame instance;
	/// <summary>
	/// This frame's step in 60ths of a second, the unit of the cars' and the bus's speeds.
	/// </summary>
	public static float fullDeltaTime;

	public float speed = 2.5f;
	public List<LiveCar> liveCars = new List<LiveCar>();
	public int carsPassed;
	public bool isFunky;
	public bool isGameOver;
	public int busLane = 2;

	private List<LiveLane> _liveLanes = new List<LiveLane>();
	private List<WrongLane> _wrongLanes = new List<WrongLane>();
	private FSprite _bus;
	private DualLabel _scoreLabel;
	private float _timeUntilLaneChange = 4f;

	public BusGame() : base(SectionType.Bus)
	{
		instance = this;
		isFunky = Core.zooData.CheckIfFunky();

		// The road's x is the lanes' 0, the screen's left edge.
		FContainer road = new FContainer();
		AddChild(road);
		road.x = -BusConfig.WIDTH / 2;
		for (int i = 0; i < BusConfig.LIVE_LANES + BusConfig.WRONG_LANES; i++)
		{
			if (i < BusConfig.LIVE_LANES)
			{
				LiveLane lane = new LiveLane(i, GetLaneY(i), road);
				lane.isOpen = i == busLane;
				_liveLanes.Add(lane);
			}
			else
			{
				_wrongLanes.Add(new WrongLane(i, GetLaneY(i), road));
			}
		}

		road.AddChild(_bus = new FSprite(isFunky ? "Bus/funky_bus" : "Bus/bus"));
		_bus.SetPosition(BusConfig.BUS_LEFT_X + BusConfig.BUS_WIDTH / 2, GetLaneY(busLane));

		AddChild(_scoreLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "CARS PASSED: 0"));
		_scoreLabel.y = GetLaneY(BusConfig.LIVE_LANES + BusConfig.WRONG_LANES) + 10;

		ListenForUpdate(HandleUpdate);
		EnableMultiTouch();
	}

	public static FSprite GetRandomCarSprite()
	{
		return new FSprite("Bus/car" + RXRandom.Range(0, 6));
	}

	private float GetLaneY(int index)
	{
		return (index - BusConfig.LIVE_LANES) * BusConfig.LANE_HEIGHT;
	}

	public void HandleCarPassed()
	{
		carsPassed++;
		_scoreLabel.text = "CARS PASSED: " + carsPassed;
	}

	private void HandleUpdate()
	{
		fullDeltaTime = Time.deltaTime * 60f;
		foreach (LiveLane lane in _liveLanes)
		{
			lane.Start();
			lane.Advance();
		}
		foreach (WrongLane lane in _wrongLanes)
		{
			lane.Advance();
		}
		_bus.y += (GetLaneY(busLane) - _bus.y) * Mathf.Min(1f, Time.deltaTime * 15f);

		// After the crash the bus stands, and the cars that come from behind in its lane run into it.
		foreach (LiveCar car in liveCars)
		{
			if (!car.hasExploded && car.lane.index == busLane && Mathf.Abs(car.x - _bus.x) < BusConfig.BUS_WIDTH / 2 + 4)
			{
				car.Explode();
				if (!isGameOver)
				{
					Crash();
				}
			}
		}
		if (isGameOver)
		{
			return;
		}
		speed += Time.deltaTime * 0.01f;
		// One live lane at a time makes no new cars. The lane that closes waits a second first, so
		// the bus can reach the open one once its last cars have passed.
		_timeUntilLaneChange -= Time.deltaTime;
		if (_timeUntilLaneChange <= 0)
		{
			_timeUntilLaneChange = 4f;
			int openIndex = RXRandom.Int(BusConfig.LIVE_LANES);
			foreach (LiveLane lane in _liveLanes)
			{
				if (lane.isOpen)
				{
					lane.timeUntilNextCar = 1f;
				}
				lane.isOpen = lane.index == openIndex;
			}
		}
	}

	/// <summary>
	/// The bus stops, so the lanes' later cars come from behind; the zoo comes back 4 s later.
	/// </summary>
	private void Crash()
	{
		isGameOver = true;
		speed = 0;
		foreach (LiveLane lane in _liveLanes)
		{
			lane.isGameOver = true;
		}
		Vector2 pos = Core.sectionEffectManager.OtherToLocal(_bus, Vector2.zero);
		Core.sectionEffectManager.ShowParticleBurst(pos.x, pos.y, 40, "Extra/Particle_Star", Color.red);
		_scoreLabel.text = "CRASH! " + carsPassed + " CAR" + carsPassed.PluralS().ToUpper() + " PASSED";

		if (isFunky)
		{
			LeaderboardManager.SubmitFunkyCarsPassed(carsPassed);
		}
		else
		{
			LeaderboardManager.SubmitCarsPassed(carsPassed);
		}
		Core.sectionManager.ShowSection(SectionType.Zoo, null, 4f);
	}

	public void HandleMultiTouch(FTouch[] touches)
	{
		foreach (FTouch touch in touches)
		{
			if (touch.phase == TouchPhase.Began && !isGameOver)
			{
				int step = GetLocalTouchPosition(touch).y > _bus.y ? 1 : -1;
				busLane = Mathf.Clamp(busLane + step, 0, BusConfig.LIVE_LANES - 1);
			}
		}
	}
}
