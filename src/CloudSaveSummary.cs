/*
 * Parses a summary string, as written by CloudManager.SaveSummary, back into numeric fields
 * through DZUtils.DictifyStringDictString.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CloudSaveSummary
{
	public int version;
	public long ticks;
	public int coins;
	public int bux;
	public int xp;
	public int animalsInZoo;
	public int animalsFreed;
	public int zoopediaPurchased;

	public CloudSaveSummary(string summaryString)
	{
		Dictionary<string, string> dict = DZUtils.DictifyStringDictString(summaryString);

		// Missing keys fall back: version to the current data version, ticks to the current UTC
		// time, and every other field to 0, so an empty summary reads as zero progress.
		version = dict.GetInt("version", Core.dataVersion);
		ticks = dict.GetLong("ticks", DateTime.UtcNow.Ticks);
		coins = dict.GetInt("coins", 0);
		bux = dict.GetInt("bux", 0);
		xp = dict.GetInt("xp", 0);
		animalsInZoo = dict.GetInt("animalsInZoo", 0);
		animalsFreed = dict.GetInt("animalsFreed", 0);

		zoopediaPurchased = dict.GetInt("zoopediaPurchased", 0);
	}
}
