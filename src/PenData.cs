using System;
using System.Collections.Generic;

/// <summary>
/// One pen of one animal: its count, build and awake timers and the income of its level. Each
/// level adds the animal's coins per minute once more and its awake increment once more.
/// </summary>
public class PenData
{
	public AnimalData animalData;
	public string slug;
	public int count;

	public TickTimer buildTimer = new TickTimer("build");
	public TickTimer awakeTimer = new TickTimer("awake");

	/// <summary>
	/// Nano-coins earned but not yet a whole coin.
	/// </summary>
	public long bilcoins;
	/// <summary>
	/// Extra income in percent until the pen falls asleep.
	/// </summary>
	public int wakeUpBonus;

	public PenMode penMode;

	public PenData(AnimalData animalData, int count)
	{
		this.animalData = animalData;
		this.slug = animalData.slug;
		this.count = count;
	}

	public double levelCoinsPerMinute
	{
		get { return GetCoinsPerMinuteForCount(count); }
	}

	public long levelMaxAwakeTicks
	{
		get { return animalData.baseAwakeTicks + AniLevel.GetLevelForPenCount(count).index * animalData.awakeIncrementTicks; }
	}

	private double GetCoinsPerMinuteForCount(int penCount)
	{
		return animalData.coinsPerMinute * (AniLevel.GetLevelForPenCount(penCount).index + 1);
	}

	public double GetMultiplier()
	{
		return 1 + wakeUpBonus / 100.0;
	}

	public long GetNextLevelAddTime()
	{
		return animalData.awakeIncrementTicks;
	}

	/// <summary>
	/// The coins per minute one more animal adds to a pen of penCount animals.
	/// </summary>
	public double GetNextLevelAddCoins(int penCount)
	{
		return GetCoinsPerMinuteForCount(penCount + 1) - GetCoinsPerMinuteForCount(penCount);
	}

	public void SetMode(ZooMode zooMode, PenMode penMode)
	{
		this.penMode = penMode;
	}

	public Dictionary<string, object> GetJSON()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict["slug"] = slug;
		dict["count"] = count;
		dict["buildTicks"] = buildTimer.ticksLeft;
		dict["awakeTicks"] = awakeTimer.ticksLeft;
		dict["bilcoins"] = bilcoins;
		dict["wakeUpBonus"] = wakeUpBonus;
		return dict;
	}

	public void InitWithJSON(Dictionary<string, object> dict)
	{
		buildTimer.ticksLeft = Convert.ToInt64(dict["buildTicks"]);
		awakeTimer.ticksLeft = Convert.ToInt64(dict["awakeTicks"]);
		bilcoins = Convert.ToInt64(dict["bilcoins"]);
		wakeUpBonus = Convert.ToInt32(dict["wakeUpBonus"]);
	}
}
