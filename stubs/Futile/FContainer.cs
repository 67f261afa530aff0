// Stand-in for Futile's FContainer: a node holding child nodes in drawing order.
using System;
using System.Collections.Generic;

public class FContainer : FNode
{
	List<FNode> _children = new List<FNode>();

	public void AddChild(FNode node)
	{
		AddChildAtIndex(node, _children.Count);
	}

	public void AddChildAtBack(FNode node)
	{
		AddChildAtIndex(node, 0);
	}

	public void AddChildAtIndex(FNode node, int index)
	{
		bool wasChild = node._container == this;
		if (wasChild) _children.Remove(node);
		else node.RemoveFromContainer();
		_children.Insert(Math.Min(index, _children.Count), node);
		node._container = this;
		if (!wasChild && _stage != null) node.HandleAddedToStage(_stage);
	}

	/// <summary>
	/// The node's container is cleared even when it belongs to another container, whereas Futile's
	/// RemoveChild returns at once for such a node.
	/// </summary>
	public void RemoveChild(FNode node)
	{
		_children.Remove(node);
		node._container = null;
		if (_stage != null) node.HandleRemovedFromStage();
	}

	public int GetChildCount()
	{
		return _children.Count;
	}

	public FNode GetChildAt(int index)
	{
		return _children[index];
	}

	public override void HandleAddedToStage(FStage stage)
	{
		base.HandleAddedToStage(stage);
		for (int i = 0; i < _children.Count; i++) _children[i].HandleAddedToStage(stage);
	}

	public override void HandleRemovedFromStage()
	{
		base.HandleRemovedFromStage();
		for (int i = 0; i < _children.Count; i++) _children[i].HandleRemovedFromStage();
	}

	internal override void Renumber(ref int depth)
	{
		base.Renumber(ref depth);
		foreach (FNode child in _children) child.Renumber(ref depth);
	}
}
