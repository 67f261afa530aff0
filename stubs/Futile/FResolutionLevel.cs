// Stand-in for Futile's FResolutionLevel: one screen size band with its scales.
public class FResolutionLevel
{
	public float maxLength, displayScale, resourceScale;
	public string resourceSuffix;
}
