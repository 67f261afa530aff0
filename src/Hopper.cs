/// <summary>
/// Moves its owner in hops inside its area: the owner sets whether it is awake and where to go,
/// and reads the hop state back to draw the jump.
/// </summary>
public class Hopper
{
	public Entity owner;
	public HopperConfig config;

	public bool isAwake = true;
	public bool shouldGoToTarget;
	public float targetX;
	public float targetY;

	public float jumpDistance;
	public float baseSpeed;
	public float timeToWait;

	public bool isMoving;
	public float speedX;
	public float jumpY;
	public float jumpHeight = 8f;
	public float jumpingTimeToUse;
	public float timePerJump = 0.3f;

	public Hopper(Entity owner, HopperConfig config)
	{
		this.owner = owner;
		this.config = config;
		jumpDistance = config.jumpDistance;
		baseSpeed = config.baseSpeed;
	}

	public void Update()
	{
	}
}
