using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds entities in four layers (back, shadows, y-sorted, front), updates those that asked for
/// it, keeps the rects that block walking, and passes zoo mode changes on to its entities.
/// </summary>
public class EntityArea : FContainer
{
	public RXRect bounds = new RXRect(0, 0, 0, 0);

	public FContainer backContainer = new FContainer();
	public FContainer shadowContainer = new FContainer();
	public FContainer sortYContainer = new FContainer();
	public FContainer frontContainer = new FContainer();

	public List<Entity> entitiesToUpdate = new List<Entity>();

	public float worldX;
	public float worldY;

	private List<Entity> _entities = new List<Entity>();
	private List<RXRect> _blockingRects = new List<RXRect>();

	public EntityArea()
	{
		AddChild(backContainer);
		AddChild(shadowContainer);
		AddChild(sortYContainer);
		AddChild(frontContainer);
		ListenForUpdate(HandleUpdate);
	}

	public bool isOnStage
	{
		get { return stage != null; }
	}

	public void AddEntity(Entity entity)
	{
		_entities.Add(entity);
		entity.HandleAdded();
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

	public void GoToMode(ZooMode zooMode, float duration)
	{
		foreach (Entity entity in _entities) {
			entity.GoToMode(zooMode, PenMode.Normal, duration);
		}
	}

	/// <summary>
	/// Goes over a copy, as entities may remove themselves while updating.
	/// </summary>
	private void HandleUpdate()
	{
		foreach (Entity entity in entitiesToUpdate.ToArray()) {
			entity.Update();
		}
	}
}
