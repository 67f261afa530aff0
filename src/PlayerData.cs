/*
 * InitWithJSON and GetJSON use the same flat dictionary keys. The three accounts read and write
 * their own entries in that same dictionary. The constructor runs InitDefault, so a new object
 * holds starting values before any load replaces them.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The player's balances, clocks, timers, accounts and chosen region; saved in the global data.
/// </summary>
public class PlayerData : ManageableData
{
	public int coins;
	public int bux;
	public int xp;
	public int zoopediaPurchased;

	public long ticks;
	public long totalInGameTicks;
	public long totalRealWorldTicks;

	public TickTimer discoTimer = new TickTimer("disco");
	public TickTimer incidentTimer = new TickTimer("incident");

	public AccountData tutorialAccounts = new AccountData("tutorials");
	public AccountData unlockedRegionAccounts = new AccountData("unlockedRegions");
	public AccountData trophyAccounts = new AccountData("trophies");

	public RegionData currentRegion;

	public PlayerData() : base("player")
	{
		InitDefault();
	}

	public void IncreaseXP(int amount)
	{
		xp += amount;
	}

	public override void InitDefault()
	{
		// Enough for the Farm balloon and a first rescue there.
		coins = 200;
		bux = xp = zoopediaPurchased = 0;
		// Ticks holds the current UTC time in .NET ticks of 100 nanoseconds.
		ticks = DateTime.UtcNow.Ticks;
		totalInGameTicks = totalRealWorldTicks = 0;
		discoTimer.ticksLeft = 0;
		// The first incident waits out the configured initial delay.
		incidentTimer.ticksLeft = Config.INITIAL_INCIDENT_DELAY;
		tutorialAccounts.InitDefault();
		unlockedRegionAccounts.InitDefault();
		trophyAccounts.InitDefault();
		currentRegion = null;
	}

	public override void InitWithJSON(Dictionary<string, object> dict)
	{
		// Every key must be present, because a missing one makes the dictionary indexer throw
		// KeyNotFoundException.
		coins = Convert.ToInt32(dict["coins"]);
		bux = Convert.ToInt32(dict["bux"]);
		xp = Convert.ToInt32(dict["xp"]);
		zoopediaPurchased = Convert.ToInt32(dict["zoopediaPurchased"]);
		ticks = Convert.ToInt64(dict["ticks"]);
		totalInGameTicks = Convert.ToInt64(dict["totalInGameTicks"]);
		totalRealWorldTicks = Convert.ToInt64(dict["totalRealWorldTicks"]);
		// The timers are stored under discoTicks and incidentTicks, not under their field names.
		discoTimer.ticksLeft = Convert.ToInt64(dict["discoTicks"]);
		incidentTimer.ticksLeft = Convert.ToInt64(dict["incidentTicks"]);
		tutorialAccounts.InitWithJSON(dict);
		unlockedRegionAccounts.InitWithJSON(dict);
		trophyAccounts.InitWithJSON(dict);
		// This needs Core.animalPedia ready, because the region is whatever it returns for the
		// saved slug.
		currentRegion = Core.animalPedia.GetRegionWithSlug(dict["currentRegion"].ToString());
	}

	public override Dictionary<string, object> GetJSON()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict["coins"] = coins;
		dict["bux"] = bux;
		dict["xp"] = xp;
		dict["zoopediaPurchased"] = zoopediaPurchased;
		dict["ticks"] = ticks;
		dict["totalInGameTicks"] = totalInGameTicks;
		dict["totalRealWorldTicks"] = totalRealWorldTicks;
		dict["discoTicks"] = discoTimer.ticksLeft;
		dict["incidentTicks"] = incidentTimer.ticksLeft;
		tutorialAccounts.WriteJSON(dict);
		unlockedRegionAccounts.WriteJSON(dict);
		trophyAccounts.WriteJSON(dict);
		// A null region is written as an empty string.
		dict["currentRegion"] = currentRegion == null ? string.Empty : currentRegion.slug;
		return dict;
	}
}
