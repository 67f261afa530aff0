/// <summary>
/// Direction for picking a resolution level: upwards, downwards, or the closest one.
/// </summary>
public enum FResolutionLevelPickMode : int
{
	Upwards,
	Downwards,
	Closest
}
