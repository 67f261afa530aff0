// Stand-in for Futile's FSprite: a node showing one atlas element, sized by it.
public class FSprite : FMeshNode
{
	public FShader shader;
	FAtlasElement _element;

	public FSprite(string elementName) : this(Futile.atlasManager.GetElementWithName(elementName))
	{
	}

	public FSprite(FAtlasElement element)
	{
		this.element = element;
	}

	public FAtlasElement element
	{
		get { return _element; }
		set
		{
			_element = value;
			if (!_resizes)
			{
				_width = value.width;
				_height = value.height;
			}
		}
	}

	public void SetElementByName(string elementName)
	{
		element = Futile.atlasManager.GetElementWithName(elementName);
	}
}
