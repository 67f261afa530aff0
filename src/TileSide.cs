/// <summary>
/// Four tile sides, listed clockwise from top.
/// </summary>
public enum TileSide
{
    Top,
    Right,
    Bottom,
    Left
}
