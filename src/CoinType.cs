/*
 * Defines a fixed set of coin kinds as static instances, each with a value and the particle colors
 * shown for it. Every constructor call appends the new instance to allCoinTypes and takes its
 * position there as its index.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinType
{
	/// <summary>
	/// Must stay above the instances below: static initializers run in text order, and each
	/// constructor adds to this list, so a list declared later would still be null.
	/// </summary>
	public static List<CoinType> allCoinTypes = new List<CoinType>();

	/// <summary>
	/// In this order None gets index 0 and Coin1 index 1, up to Bux1 with index 7.
	/// </summary>
	public static CoinType None = new CoinType("None", 0);
	public static CoinType Coin1 = new CoinType("1", 1).SetParticleColors(Color.yellow, Color.white);
	public static CoinType Coin5 = new CoinType("5", 5).SetParticleColors(Color.yellow, Color.white, Color.blue);
	public static CoinType Coin10 = new CoinType("10", 10).SetParticleColors(Color.yellow, Color.white, Color.green);
	public static CoinType Coin25 = new CoinType("25", 25).SetParticleColors(Color.yellow, Color.white, new Color(1f, 0.3f, 0.9f));
	public static CoinType Coin100 = new CoinType("100", 100).SetParticleColors(Color.yellow, Color.white, Color.red, Color.blue, Color.green);
	public static CoinType Coin1000 = new CoinType("1000", 1000).SetParticleColors(Color.white, Color.white, Color.yellow, Color.white, Color.red, Color.blue, Color.green);
	public static CoinType Bux1 = new CoinType("Bux1", -1).SetParticleColors(new Color(0.2f, 0.3f, 1f), new Color(0.4f, 0.5f, 1f));



	public int coins;
	public string name;
	public Color[] particleColors;
	public int index;

	public CoinType(string name, int coins)
	{
		this.name = name;
		this.coins = coins;

		// index is the list position before the add, so allCoinTypes[t.index] is t.
		index = allCoinTypes.Count;
		allCoinTypes.Add(this);

	}

	/// <summary>
	/// Returns the same instance so the call can be chained onto the constructor in the field
	/// initializers above.
	/// </summary>
	public CoinType SetParticleColors(params Color[] particleColors)
	{
		this.particleColors = particleColors;
		return this;
	}
}
