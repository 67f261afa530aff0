using System.Collections.Generic;

/// <summary>
/// The zoo sizes in order; the current one is the biggest the zoo's animal count has reached.
/// </summary>
public class TierManager
{
	public List<Tier> tiers = new List<Tier>() {
		new Tier("SMALL", 0, LeaderboardManager.achSmallZoo),
		new Tier("MEDIUM", 10, LeaderboardManager.achMediumZoo),
		new Tier("BIG", 25, LeaderboardManager.achBigZoo),
		new Tier("HUGE", 50, LeaderboardManager.achHugeZoo),
		new Tier("MEGA", 80, LeaderboardManager.achMegaZoo),
		new Tier("ULTRA", 120, LeaderboardManager.achUltraZoo),
		new Tier("SUPER", 170, LeaderboardManager.achSuperZoo),
		new Tier("EPIC", 230, LeaderboardManager.achEpicZoo)
	};

	public Tier currentTier
	{
		get
		{
			int count = Core.zooData.GetZooAnimalCount();
			return tiers.FindLast(t => t.numAnimals <= count);
		}
	}

	public Tier GetPreviousTier(Tier tier)
	{
		int index = tiers.IndexOf(tier);
		return index > 0 ? tiers[index - 1] : null;
	}

	/// <summary>
	/// Unlocks the achievement of every tier reached so far.
	/// </summary>
	public void UpdateTiers()
	{
		int index = tiers.IndexOf(currentTier);
		for (int i = 0; i <= index; i++) {
			LeaderboardManager.UnlockAchievement(tiers[i].achievementId);
		}
	}
}
