// Stand-in for Futile's FSliceSprite: a nine-sliced sprite of a given size.
public class FSliceSprite : FSprite
{
	public bool shouldRemoveCenterSlice;

	public FSliceSprite(string elementName, float width, float height, float insetTop, float insetRight, float insetBottom, float insetLeft) : base(elementName)
	{
		_resizes = true;
		_width = width;
		_height = height;
	}
}
