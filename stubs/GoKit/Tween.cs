// Stand-in for GoKit's Tween: eases float or Color fields and properties of its target, found by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Tween : AbstractTween
{
	public Dictionary<string, object> props;

	private TweenConfig _config;
	private float _duration;
	private float _time;
	private Dictionary<string, object> _starts;

	public Tween(object target, float duration, TweenConfig config)
	{
		this.target = target;
		_duration = duration;
		_config = config;
		props = new Dictionary<string, object>(config.props);
	}

	public void Advance(float deltaTime)
	{
		_time += deltaTime;
		if (_time < _config.delay) return;
		if (_starts == null)
		{
			_starts = new Dictionary<string, object>();
			foreach (string name in props.Keys) _starts[name] = Get(name);
		}
		float t = Mathf.Clamp01((_time - _config.delay) / _duration);
		float e = Ease(_config.easeType, t);
		foreach (KeyValuePair<string, object> prop in new Dictionary<string, object>(props))
		{
			object value = prop.Value;
			// Only float and Color values are eased here, while GoKit also tweens other types such
			// as vectors.
			if (t < 1f && value is Color b)
			{
				Color a = (Color)_starts[prop.Key];
				value = new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
			}
			else if (t < 1f)
			{
				float a = (float)_starts[prop.Key];
				value = a + ((float)value - a) * e;
			}
			Set(prop.Key, value);
		}
		if (t < 1f) return;
		isDone = true;
		_config.completeHandler?.Invoke(this);
		if (_config.shouldRemoveWhenComplete) ((FNode)target).RemoveFromContainer();
	}

	private object Get(string name)
	{
		PropertyInfo p = target.GetType().GetProperty(name);
		return p != null ? p.GetValue(target) : target.GetType().GetField(name).GetValue(target);
	}

	private void Set(string name, object value)
	{
		PropertyInfo p = target.GetType().GetProperty(name);
		if (p != null) p.SetValue(target, value);
		else target.GetType().GetField(name).SetValue(target, value);
	}

	private static float Ease(EaseType type, float t)
	{
		const float s = 1.70158f;
		float u = t - 1f;
		switch (type)
		{
			case EaseType.QuadIn: return t * t;
			case EaseType.QuadOut: return t * (2f - t);
			case EaseType.BackIn: return t * t * ((s + 1f) * t - s);
			case EaseType.BackOut: return u * u * ((s + 1f) * u + s) + 1f;
			case EaseType.ExpoIn: return t == 0f ? 0f : MathF.Pow(2f, 10f * u);
			case EaseType.ExpoInOut:
				if (t == 0f || t == 1f) return t;
				return t < 0.5f ? 0.5f * MathF.Pow(2f, 20f * t - 10f) : 1f - 0.5f * MathF.Pow(2f, 10f - 20f * t);
			default: return t;
		}
	}
}
