// Stand-in for GoKit's TweenConfig: the chainable target values and options of a tween.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TweenConfig
{
	public Dictionary<string, object> props = new Dictionary<string, object>();
	public float delay;
	public EaseType easeType = Go.defaultEaseType;
	public Action<AbstractTween> completeHandler;
	public bool shouldRemoveWhenComplete;

	/// <summary>
	/// Values are always absolute here, while GoKit's floatProp also takes an isRelative flag.
	/// </summary>
	public TweenConfig floatProp(string name, float value)
	{
		props[name] = value;
		return this;
	}

	public TweenConfig colorProp(string name, Color value)
	{
		props[name] = value;
		return this;
	}

	public TweenConfig setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public TweenConfig setEaseType(EaseType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public TweenConfig onComplete(Action<AbstractTween> handler)
	{
		completeHandler = handler;
		return this;
	}

	public TweenConfig removeWhenComplete()
	{
		shouldRemoveWhenComplete = true;
		return this;
	}

	public TweenConfig x(float value) => floatProp("x", value);
	public TweenConfig y(float value) => floatProp("y", value);
	public TweenConfig alpha(float value) => floatProp("alpha", value);
	public TweenConfig scaleXY(float value) => floatProp("scaleX", value).floatProp("scaleY", value);
	public TweenConfig backOut() => setEaseType(EaseType.BackOut);
	public TweenConfig expoIn() => setEaseType(EaseType.ExpoIn);
}
