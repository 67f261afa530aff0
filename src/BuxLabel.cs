/// <summary>
/// The player's bux balance, shown like the coin counter.
/// </summary>
public class BuxLabel : CoinsLabel
{
	protected override int GetValue()
	{
		return Core.playerData.bux;
	}

	protected override string GetSuffix()
	{
		return " " + DZFonts.BUX_CHAR;
	}
}
