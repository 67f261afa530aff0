/*
 * The constructor scatters count sprites at random angles and distances between the two radii, so
 * the stream is full from the first frame. Each frame, every particle moves outward by speed times
 * the frame's seconds. One that passes the outer radius restarts at the inner radius on a new
 * random angle.
 */
using UnityEngine;

/// <summary>
/// Particles that stream outward from an inner to an outer radius in every direction, fading
/// from particleDef.startColor to endColor.
/// </summary>
public class CircularParticleSystem : FContainer
{
	public class ParticleDef
	{
		public Color startColor = Color.white;
		public Color endColor = Color.white;
	}

	public ParticleDef particleDef = new ParticleDef();
	public bool shouldRotate;
	public FShader shader;

	private FSprite[] _particles;
	private float[] _angles;
	private float[] _distances;
	private float _innerRadius;
	private float _outerRadius;
	private float _speed;

	public CircularParticleSystem(FAtlasElement element, float innerRadius, float particleScale, float outerRadius, float speed, int count)
	{
		_innerRadius = innerRadius;
		_outerRadius = outerRadius;
		_speed = speed;
		_particles = new FSprite[count];
		_angles = new float[count];
		_distances = new float[count];
		for(int i = 0; i < count; i++)
		{
			AddChild(_particles[i] = new FSprite(element));
			_particles[i].scale = particleScale;
			_angles[i] = RXRandom.Range(0f, 360f);
			_distances[i] = RXRandom.Range(innerRadius, outerRadius);
		}
		ListenForUpdate(HandleUpdate);
	}

	private void HandleUpdate()
	{
		for(int i = 0; i < _particles.Length; i++)
		{
			FSprite p = _particles[i];
			_distances[i] += _speed * Time.deltaTime;
			if(_distances[i] > _outerRadius)
			{
				_distances[i] = _innerRadius;
				_angles[i] = RXRandom.Range(0f, 360f);
			}
			float rad = _angles[i] * Mathf.PI / 180f;
			p.SetPosition((float)System.Math.Cos(rad) * _distances[i], (float)System.Math.Sin(rad) * _distances[i]);
			p.rotation = shouldRotate ? 90 - _angles[i] : 0;
			// The blend runs from 0 at the inner radius to 1 at the outer: with radii 10 and 50, a
			// particle at 30 sits halfway between the two colours.
			p.color = Color.Lerp(particleDef.startColor, particleDef.endColor, (_distances[i] - _innerRadius) / (_outerRadius - _innerRadius));
			// The shader is reapplied each frame, so setting it later still reaches every
			// particle.
			if(shader != null) p.shader = shader;
		}
	}
}
