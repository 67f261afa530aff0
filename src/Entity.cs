/// <summary>
/// Something that lives in an EntityArea at x, y (area coordinates). It is not a node itself:
/// subclasses put their sprites into the area's layers in HandleAdded and take them out in
/// HandleRemoved.
/// </summary>
public class Entity
{
	public EntityArea entityArea;
	public float x;
	public float y;

	protected ZooMode _zooMode;
	protected PenMode _penMode;

	public Entity(EntityArea entityArea, float x, float y)
	{
		this.entityArea = entityArea;
		this.x = x;
		this.y = y;
	}

	public virtual void HandleAdded()
	{
	}

	public virtual void HandleRemoved()
	{
	}

	/// <summary>
	/// Runs every frame while the entity is in its area's entitiesToUpdate.
	/// </summary>
	public virtual void Update()
	{
	}

	public virtual void GoToMode(ZooMode zooMode, PenMode penMode, float duration)
	{
		_zooMode = zooMode;
		_penMode = penMode;
	}
}
