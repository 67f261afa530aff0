/// <summary>
/// Font names and the glyphs that stand for coins and bux inside label text.
/// </summary>
public class DZFonts
{
	public const string TINY = "Tiny";
	public const string SMALL = "Small";
	public const string SMALL_BOLD = "SmallBold";
	public const string SMALL_NARROW = "SmallNarrow";
	public const string MEDIUM = "Medium";
	public const string MEDIUM_BOLD = "MediumBold";
	public const string GARDEN_TINY = "GardenTiny";

	public const string COIN_CHAR = "^";
	public const string BUX_CHAR = "$";
	public const string MULTIPLY_X_CHAR = "x";
	public const string SPACE_COIN = " " + COIN_CHAR;

	/// <summary>
	/// Each font's glyphs and its layout file are both named "Fonts/&lt;name&gt;".
	/// </summary>
	public static void Load()
	{
		foreach (string name in new string[] { TINY, SMALL, SMALL_BOLD, SMALL_NARROW, MEDIUM, MEDIUM_BOLD, GARDEN_TINY })
		{
			Futile.atlasManager.LoadFont(name, "Fonts/" + name, "Fonts/" + name, 0, 0);
		}
	}
}
