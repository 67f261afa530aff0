/// <summary>
/// Chooses whether the shortest or the longest dimension drives resolution-level picking.
/// </summary>
public enum FResolutionLevelPickDimension : int
{
	Shortest,
	Longest
}
