// Stand-in for Futile's FResolutionLevel: one screen size band with its display scale.
public class FResolutionLevel
{
	public float maxLength, displayScale;
}
