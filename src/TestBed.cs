/// <summary>
/// A node DZMain shows instead of Core when IS_ENABLED, to try things out; off in the game.
/// </summary>
public class TestBed : FContainer
{
	public static bool IS_ENABLED = false;
}
