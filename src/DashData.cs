using UnityEngine;

/// <summary>
/// One lit dash of a LevelBar.
/// </summary>
public class DashData
{
	public Color color;
}
