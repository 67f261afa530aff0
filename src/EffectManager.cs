using UnityEngine;

/// <summary>
/// A layer for short effects: bursts of sprites flying out and fading, and coin bursts that pay
/// the player.
/// </summary>
public class EffectManager : FContainer
{
	public void ShowParticleBurst(float x, float y, int count, string element, params Color[] colors)
	{
		ShowParticleBurst(x, y, count, element, 1, 0.6f, colors);
	}

	/// <summary>
	/// Sprites fly spread * 10–40 units out from x,y over about duration seconds while fading.
	/// </summary>
	public void ShowParticleBurst(float x, float y, int count, string element, int spread, float duration, params Color[] colors)
	{
		for(int i = 0; i < count; i++)
		{
			FSprite spark = new FSprite(element);
			spark.SetPosition(x, y);
			spark.scale = RXRandom.Range(0.5f, 1f);
			spark.color = colors[RXRandom.Range(0, colors.Length)];
			AddChild(spark);
			float angle = RXRandom.Range(0f, 2f * Mathf.PI);
			float distance = RXRandom.Range(10f, 40f) * spread;
			Go.to(spark, duration * RXRandom.Range(0.7f, 1.3f), new TweenConfig()
				.x(x + (float)System.Math.Cos(angle) * distance)
				.y(y + Mathf.Sin(angle) * distance)
				.alpha(0).removeWhenComplete());
		}
	}

	/// <summary>
	/// Pays the amount (negative = bux) and shows a burst of coins or bux at the point.
	/// </summary>
	public void DoCoinBurst(Vector2 pos, int amount, string source)
	{
		if(amount < 0)
		{
			Core.accountant.ModifyBux(-amount, source);
			ShowParticleBurst(pos.x, pos.y, Mathf.Min(20, -amount), "Collectibles/Bux1", Color.white);
		}
		else
		{
			Core.accountant.ModifyCoins(amount, source);
			ShowParticleBurst(pos.x, pos.y, Mathf.Min(20, amount), "Collectibles/TipCoin1", Color.white);
		}
	}
}
