using System.Collections.Generic;

/// <summary>
/// Counters kept by name (freed animals, trips, coins and bux earned and spent...); saved in the
/// global data.
/// </summary>
public class StatsData : ManageableData
{
	private AccountData _stats = new AccountData("stats");

	public StatsData() : base("stats")
	{
		InitDefault();
	}

	public override void InitDefault()
	{
		_stats.InitDefault();
	}

	public override void InitWithJSON(Dictionary<string, object> dict)
	{
		_stats.InitWithJSON(dict);
	}

	public override Dictionary<string, object> GetJSON()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		_stats.WriteJSON(dict);
		return dict;
	}

	public int GetStat(string name)
	{
		return _stats.Get(name);
	}

	public void ModifyStat(string name, int delta)
	{
		_stats.Modify(name, delta);
	}

	public int totalCoinsEarned
	{
		get { return GetStat("coinsEarned"); }
	}

	/// <summary>
	/// The source is kept only for spending, e.g. "spentCoins_exCost_Farm".
	/// </summary>
	public void ModifyCoins(int delta, string source)
	{
		ModifyCurrency("Coins", delta, source);
	}

	public void ModifyBux(int delta, string source)
	{
		ModifyCurrency("Bux", delta, source);
	}

	private void ModifyCurrency(string currency, int delta, string source)
	{
		if (delta > 0) {
			ModifyStat(currency.ToLower() + "Earned", delta);
		} else if (delta < 0) {
			ModifyStat("spent" + currency + "_" + source, -delta);
		}
	}
}
