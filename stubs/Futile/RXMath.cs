// Stand-in for Futile's RXMath: a modulo that stays positive and rounding up to a step.
using UnityEngine;

public static class RXMath
{
	public static int Mod(int value, int divisor) => (value % divisor + divisor) % divisor;
	public static int RoundUpToNearest(float value, int step) => Mathf.CeilToInt(value / step) * step;
}
