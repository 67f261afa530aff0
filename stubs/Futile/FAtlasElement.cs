// Stand-in for Futile's FAtlasElement: a blank 10x10 point placeholder image with a name.
public class FAtlasElement
{
	public string name;
	public float width = 10, height = 10;

	public FAtlasElement(string name)
	{
		this.name = name;
	}
}
