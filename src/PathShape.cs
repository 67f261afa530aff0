/// <summary>
/// Path shapes: none, two straight runs and four corners.
/// </summary>
public enum PathShape
{
    None,
    TopBottom,
    LeftRight,
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight
}
