using UnityEngine;

/// <summary>
/// Tells that a disco has started or ended.
/// </summary>
public class DiscoToast : Toast
{
	public DiscoToast(bool started) : base(started ? "DISCO TIME! DOUBLE COINS!" : "THE DISCO IS OVER", new Color(0.6f, 0.2f, 0.7f))
	{
	}
}
