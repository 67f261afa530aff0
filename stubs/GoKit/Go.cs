// Stand-in for GoKit's Go: keeps the running tweens and advances them each frame.
using System.Collections.Generic;
using UnityEngine;

public enum DuplicatePropertyRuleType { None, RemoveRunningProperty }

public class Go : MonoBehaviour
{
	public static EaseType defaultEaseType = EaseType.Linear;
	public static DuplicatePropertyRuleType duplicatePropertyRule;

	private static Go _instance;
	private static List<Tween> _tweens = new List<Tween>();

	public static Tween to(object target, float duration, TweenConfig config)
	{
		// A fresh start destroys every object: the tweens of the old game go with it.
		if (_instance == null)
		{
			_tweens.Clear();
			_instance = new GameObject("Go").AddComponent<Go>();
		}
		Tween tween = new Tween(target, duration, config);
		foreach (Tween running in _tweens)
		{
			if (running.target != target) continue;
			foreach (string name in config.props.Keys)
			{
				if (duplicatePropertyRule == DuplicatePropertyRuleType.RemoveRunningProperty) running.props.Remove(name);
			}
		}
		_tweens.Add(tween);
		return tween;
	}

	public static void killAllTweensWithTarget(object target)
	{
		foreach (Tween tween in _tweens)
		{
			if (tween.target == target) tween.isDone = true;
		}
	}

	private void Update()
	{
		foreach (Tween tween in _tweens.ToArray())
		{
			if (!tween.isDone) tween.Advance(Time.deltaTime);
		}
		_tweens.RemoveAll(t => t.isDone);
	}
}
