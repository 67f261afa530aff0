// Stand-in for Futile's FSimpleTileMap: a grid of atlas elements.
public class FSimpleTileMap : FMeshNode
{
	public FSimpleTileMap(FAtlasElement[] tiles, int columns, int rows, float tileWidth, float tileHeight)
	{
		_resizes = true;
		_width = columns * tileWidth;
		_height = rows * tileHeight;
	}
}
