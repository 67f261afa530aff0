// Stand-in for Futile's FStage: the root container; it runs the frame listeners of the nodes on it.
using System;
using System.Collections.Generic;

public class FStage : FContainer
{
	// Nodes listening for update, after-update and late-update, in the order they began listening.
	internal List<FNode>[] listeners = { new List<FNode>(), new List<FNode>(), new List<FNode>() };

	public FStage()
	{
		_stage = this;
	}

	internal void RunListeners(int kind)
	{
		foreach (FNode node in listeners[kind].ToArray())
		{
			Action handler = node._listeners[kind];
			if (node._stage == this && handler != null) handler();
		}
	}
}
