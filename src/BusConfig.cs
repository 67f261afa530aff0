/// <summary>
/// Layout of the bus mini-game. Lane x runs from 0 at the screen's left edge to WIDTH at its right.
/// </summary>
public class BusConfig
{
	public static float WIDTH;
	public static float BUS_LEFT_X;
	public static float BUS_WIDTH = 36;
	public static float LANE_HEIGHT = 22;
	public static int LIVE_LANES = 4;
	public static int WRONG_LANES = 2;

	/// <summary>
	/// Reads Futile.screen, so it runs from Config.Setup.
	/// </summary>
	public static void Setup()
	{
		WIDTH = Futile.screen.width;
		BUS_LEFT_X = WIDTH * 0.1f;
	}
}
