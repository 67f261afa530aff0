// Stand-in for Futile's FutileParams: the settings Futile.Init reads.
using System.Collections.Generic;
using UnityEngine;

public class FutileParams
{
	public Color backgroundColor;
	public bool shouldLerpToNearestResolutionLevel;
	public FResolutionLevelPickDimension resolutionLevelPickDimension;
	public FResolutionLevelPickMode resolutionLevelPickMode;
	public Vector2 origin;
	public List<FResolutionLevel> resolutionLevels = new List<FResolutionLevel>();

	public FutileParams(bool supportsLandscapeLeft, bool supportsLandscapeRight, bool supportsPortrait, bool supportsPortraitUpsideDown)
	{
	}

	/// <summary>
	/// resourceScale and resourceSuffix are dropped here, while Futile keeps them on the level.
	/// </summary>
	public FResolutionLevel AddResolutionLevel(float maxLength, float displayScale, float resourceScale, string resourceSuffix)
	{
		FResolutionLevel level = new FResolutionLevel { maxLength = maxLength, displayScale = displayScale };
		resolutionLevels.Add(level);
		return level;
	}
}
