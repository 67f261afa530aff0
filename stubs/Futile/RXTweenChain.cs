// Stand-in for Futile's RXTweenChain: plays its tweens one after another.
using System;
using System.Collections.Generic;

public class RXTweenChain
{
	private List<(object target, float duration, TweenConfig config)> _links = new List<(object, float, TweenConfig)>();

	public void Add(object target, float duration, TweenConfig config) => _links.Add((target, duration, config));

	public void Play()
	{
		if (_links.Count == 0) return;
		var link = _links[0];
		_links.RemoveAt(0);
		Action<AbstractTween> handler = link.config.completeHandler;
		Go.to(link.target, link.duration, link.config.onComplete(tween =>
		{
			handler?.Invoke(tween);
			Play();
		}));
	}
}
