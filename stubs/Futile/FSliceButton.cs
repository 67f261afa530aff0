// Stand-in for Futile's FSliceButton: a button whose sprite is a sliced sprite of a given size.
public class FSliceButton : FButton
{
	public FSliceButton(float width, float height, string upElementName, string downElementName) : base(new FSliceSprite(upElementName, width, height, 0, 0, 0, 0), upElementName, downElementName)
	{
	}
}
