// Stand-in for Futile's FAtlasManager: atlases, elements and fonts are blank placeholders made on request.
using System.Collections.Generic;

public class FAtlasManager
{
	Dictionary<string, FAtlasElement> _elements = new Dictionary<string, FAtlasElement>();
	Dictionary<string, FFont> _fonts = new Dictionary<string, FFont>();

	public FAtlas LoadAtlas(string atlasPath)
	{
		return new FAtlas();
	}

	/// <summary>
	/// Any name not yet asked for gets a new blank element, kept for later calls; Futile's atlas
	/// manager throws instead.
	/// </summary>
	public FAtlasElement GetElementWithName(string elementName)
	{
		FAtlasElement element;
		if (!_elements.TryGetValue(elementName, out element)) _elements[elementName] = element = new FAtlasElement(elementName);
		return element;
	}

	public void LoadFont(string name, string elementName, string configPath, float offsetX, float offsetY)
	{
		GetFontWithName(name);
	}

	public FFont GetFontWithName(string name)
	{
		FFont font;
		if (!_fonts.TryGetValue(name, out font)) _fonts[name] = font = new FFont(name);
		return font;
	}
}
