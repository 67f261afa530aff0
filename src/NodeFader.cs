using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows its nodes one at a time, each for its own number of seconds, cross-fading in turn.
/// </summary>
public class NodeFader : FContainer
{
	private List<FNode> _nodes = new List<FNode>();
	private List<float> _seconds = new List<float>();
	private int _index;
	private float _time;

	public void AddFadingNode(FNode node, float seconds)
	{
		_nodes.Add(node);
		_seconds.Add(seconds);
		node.alpha = _nodes.Count == 1 ? 1 : 0;
		AddChild(node);
	}

	public void Start()
	{
		ListenForUpdate(HandleUpdate);
	}

	private void HandleUpdate()
	{
		_time += Time.deltaTime;
		if(_nodes.Count < 2 || _time < _seconds[_index]) return;
		_time = 0;
		Go.to(_nodes[_index], 0.3f, new TweenConfig().alpha(0));
		_index = (_index + 1) % _nodes.Count;
		Go.to(_nodes[_index], 0.3f, new TweenConfig().alpha(1));
	}
}
