// Stand-in for Futile's FRepeatMeshSprite: an element tiled over a given size.
public class FRepeatMeshSprite : FMeshNode
{
	public FRepeatMeshSprite(string elementName, float width, float height)
	{
		_resizes = true;
		_width = width;
		_height = height;
	}
}
