// Stand-in for Futile's FLabel: text in a font; its size comes from a fixed 6x10 point placeholder glyph.
using System.Linq;
using UnityEngine;

public class FLabel : FMeshNode
{
	string _text;

	public FLabel(string fontName, string text)
	{
		this.text = text;
	}

	public string text
	{
		get { return _text; }
		set
		{
			_text = value;
			string[] lines = value.Split('\n');
			_width = lines.Max(line => line.Length) * 6;
			_height = lines.Length * 10;
		}
	}

	public Rect textRect
	{
		get { return localRect; }
	}
}
