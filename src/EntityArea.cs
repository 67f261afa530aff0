using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds entities in four layers (back, shadows, y-sorted, front), updates those that asked for
/// it, keeps the rects that block walking, and passes the zoo and pen modes on to its entities,
/// also to those added later.
/// </summary>
public class EntityArea : FContainer
{
	public RXRect bounds = new RXRect(0, 0, 0, 0);

	public FContainer backContainer = new FContainer();
	public FContainer shadowContainer = new FContainer();
	public FContainer sortYContainer = new FContainer();
	public FContainer frontContainer = new FContainer();

	public List<Entity> entitiesToUpdate = new List<Entity>();

	/// <summary>
	/// Where the area sits in the zoo's world (the disco container's space).
	/// </summary>
	public float worldX;
	public float worldY;

	private List<Entity> _entities = new List<Entity>();
	private List<RXRect> _blockingRects = new List<RXRect>();
	private ZooMode _zooMode;
	private PenMode _penMode = PenMode.Normal;

	public EntityArea()
	{
		AddChild(backContainer);
		AddChild(shadowContainer);
		AddChild(sortYContainer);
		AddChild(frontContainer);
		ListenForUpdate(HandleUpdate);
	}

	public void AddEntity(Entity entity)
	{
		_entities.Add(entity);
		entity.HandleAdded();
		entity.GoToMode(_zooMode, _penMode, 0);
	}

	public void RemoveEntity(Entity entity)
	{
		_entities.Remove(entity);
		entity.HandleRemoved();
	}

	public void AddBlockingRect(RXRect rect)
	{
		_blockingRects.Add(rect);
	}

	public void RemoveBlockingRect(RXRect rect)
	{
		_blockingRects.Remove(rect);
	}

	public bool CheckPointHit(float x, float y)
	{
		Vector2 point = new Vector2(x, y);
		return _blockingRects.Exists(rect => rect.Contains(point));
	}

	/// <summary>
	/// Outside a pen the entities dance along with a disco.
	/// </summary>
	public void GoToMode(ZooMode zooMode, float duration)
	{
		GoToMode(zooMode, zooMode == ZooMode.Disco ? PenMode.Discoing : PenMode.Normal, duration);
	}

	public void GoToMode(ZooMode zooMode, PenMode penMode, float duration)
	{
		_zooMode = zooMode;
		_penMode = penMode;
		foreach (Entity entity in _entities.ToArray()) {
			entity.GoToMode(zooMode, penMode, duration);
		}
	}

	/// <summary>
	/// Goes over a copy, as entities may remove themselves while updating; then draws the lower
	/// (nearer) entities over the higher ones.
	/// </summary>
	private void HandleUpdate()
	{
		foreach (Entity entity in entitiesToUpdate.ToArray()) {
			entity.Update();
		}
		FNode[] nodes = new FNode[sortYContainer.GetChildCount()];
		for (int i = 0; i < nodes.Length; i++) {
			nodes[i] = sortYContainer.GetChildAt(i);
		}
		int index = 0;
		foreach (FNode node in nodes.OrderByDescending(n => n.y)) {
			sortYContainer.AddChildAtIndex(node, index++);
		}
	}
}
