using UnityEngine;

/// <summary>
/// A star that twinkles inside an area, hopping to a new random spot after each twinkle when
/// shouldMove is set.
/// </summary>
public class SparkleSprite : FSprite
{
	private Rect _area;
	private bool _shouldMove;
	private float _time;

	public SparkleSprite(Rect area, bool shouldMove) : base("Extra/Particle_Star")
	{
		_area = area;
		_shouldMove = shouldMove;
		Hop();
		ListenForUpdate(HandleUpdate);
	}

	private void Hop()
	{
		SetPosition(_area.x + RXRandom.Float() * _area.width, _area.y + RXRandom.Float() * _area.height);
	}

	private void HandleUpdate()
	{
		_time += Time.deltaTime;
		if(_time >= 1)
		{
			_time -= 1;
			if(_shouldMove) Hop();
		}
		scale = Mathf.Sin(_time * Mathf.PI);
	}
}
