// Stand-in for the framework's extension methods on Color and List.
using System.Collections.Generic;
using UnityEngine;

public static class FExtensions
{
	public static Color CloneWithNewAlpha(this Color color, float alpha)
	{
		return new Color(color.r, color.g, color.b, alpha);
	}

	public static T Shift<T>(this List<T> list)
	{
		T first = list[0];
		list.RemoveAt(0);
		return first;
	}
}
