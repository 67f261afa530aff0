/// <summary>
/// A worker standing in a lot; it speaks in MooBubbles.
/// </summary>
public class WorkerEntity : SpriteEntity
{
	public enum WorkerType
	{
		Helipad,
		Construction
	}

	public WorkerEntity(EntityArea entityArea, float startX, float startY, WorkerType workerType) : base("Workers/" + workerType, "Extra/animal_shadow", entityArea, startX, startY)
	{
		mainSprite.scaleX = RXRandom.Bool() ? -1 : 1;
		Update();
	}
}
