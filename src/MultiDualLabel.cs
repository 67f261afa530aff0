using System.Collections.Generic;

/// <summary>
/// A row of DualLabels laid out left to right, e.g. a plain word followed by a bold one.
/// </summary>
public class MultiDualLabel : FContainer
{
	public List<DualLabel> labels = new List<DualLabel>();
	public float spacing;

	public void AddLabel(DualLabel label)
	{
		labels.Add(label);
		AddChild(label);
	}

	public float textWidth
	{
		get
		{
			float w = spacing * (labels.Count - 1);
			foreach(DualLabel label in labels) w += label.textWidth;
			return w;
		}
	}

	/// <summary>
	/// Places the row so that the point at alignment (0 left, 0.5 centre, 1 right) of its width is at x 0.
	/// </summary>
	public void Align(float alignment)
	{
		float x = -textWidth * alignment;
		foreach(DualLabel label in labels)
		{
			label.SetAnchor(0, 0.5f);
			label.x = x;
			x += label.textWidth + spacing;
		}
	}
}
