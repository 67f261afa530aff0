/// <summary>
/// How an animal hops: distance per jump and speed, in points.
/// </summary>
public class HopperConfig
{
	public float jumpDistance = 12f;
	public float baseSpeed = 40f;

	public HopperConfig()
	{
	}

	public HopperConfig(float jumpDistance, float baseSpeed)
	{
		this.jumpDistance = jumpDistance;
		this.baseSpeed = baseSpeed;
	}
}
