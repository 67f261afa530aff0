/// <summary>
/// Collidables of the entrance art, shared by the lots that place them.
/// </summary>
public class EntranceCD
{
	/// <summary>
	/// Each rect is offset from the object's position: for the bench it runs from x -4 to 4 and y
	/// -2 to 12, giving width 8 and height 14.
	/// </summary>
	public static CollidableData benchLeftCD = new CollidableData("Region/Entrance/objects/bench_left", new RXRect(-4f, -2f, 8f, 14f));
	public static CollidableData benchRightCD = new CollidableData("Region/Entrance/objects/bench_right", new RXRect(-4f, -2f, 8f, 14f));
	public static CollidableData elephantTopiaryCD = new CollidableData("Region/Entrance/objects/elephant_topiary", new RXRect(-12f, -3f, 24f, 10f));
	/// <summary>
	/// One static instance serves every placement, and the entrance lot puts this can on both
	/// sides, so any edit here changes both.
	/// </summary>
	public static CollidableData garbageCanCD = new CollidableData("Region/Entrance/objects/garbage_can", new RXRect(-3f, -2f, 6f, 5f));
	public static CollidableData smallTreeCD = new CollidableData("Region/Entrance/objects/small_tree", new RXRect(-4f, -2f, 8f, 6f));
}
