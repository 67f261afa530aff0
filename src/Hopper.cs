using UnityEngine;

/// <summary>
/// Moves its owner in hops inside bounds (its area's unless set), around the area's blocking rects:
/// toward the owner's target while it asks, otherwise to random spots with rests between. The
/// owner reads the hop state back to draw the jump.
/// </summary>
public class Hopper
{
	public Entity owner;
	public HopperConfig config;
	public RXRect bounds;

	public bool isAwake = true;
	public bool shouldGoToTarget;
	public float targetX;
	public float targetY;

	public float jumpDistance;
	public float baseSpeed;
	public float timeToWait;

	public bool isMoving;
	public float speedX;
	public float speedY;
	public float jumpY;
	public float jumpHeight = 8f;
	public float jumpingTimeToUse;
	public float timePerJump;

	private bool _hasTarget;

	public Hopper(Entity owner, HopperConfig config)
	{
		this.owner = owner;
		this.config = config;
		bounds = owner.entityArea.bounds;
		jumpDistance = config.jumpDistance;
		baseSpeed = config.baseSpeed;
		timeToWait = RXRandom.Range(0f, 2f);
	}

	public void Update()
	{
		float dt = Time.deltaTime;
		if (isMoving) {
			jumpingTimeToUse += dt;
			if (jumpingTimeToUse >= timePerJump) {
				isMoving = false;
				jumpY = 0;
				return;
			}
			jumpY = Mathf.Sin(jumpingTimeToUse / timePerJump * Mathf.PI) * jumpHeight;
			float newX = owner.x + speedX * dt;
			float newY = owner.y + speedY * dt;
			// A blocked step ends the trip; a hopper already inside a block may walk out of it.
			if (owner.entityArea.CheckPointHit(newX, newY) && !owner.entityArea.CheckPointHit(owner.x, owner.y)) {
				speedX = speedY = 0;
				_hasTarget = false;
			} else {
				owner.x = newX;
				owner.y = newY;
			}
			return;
		}
		if (!isAwake) {
			return;
		}
		if (shouldGoToTarget) {
			_hasTarget = true;
		} else if (!_hasTarget) {
			if ((timeToWait -= dt) > 0) {
				return;
			}
			targetX = RXRandom.Range(bounds.x, bounds.x + bounds.width);
			targetY = RXRandom.Range(bounds.y, bounds.y + bounds.height);
			_hasTarget = true;
		}
		float dx = targetX - owner.x;
		float dy = targetY - owner.y;
		float distance = (float)System.Math.Sqrt(dx * dx + dy * dy);
		if (distance < 1f) {
			_hasTarget = false;
			timeToWait = RXRandom.Range(0.5f, 3f);
			return;
		}
		// Each hop covers up to jumpDistance at baseSpeed.
		float hop = Mathf.Min(distance, jumpDistance);
		timePerJump = jumpDistance / baseSpeed;
		speedX = dx / distance * hop / timePerJump;
		speedY = dy / distance * hop / timePerJump;
		jumpingTimeToUse = 0;
		isMoving = true;
	}
}
