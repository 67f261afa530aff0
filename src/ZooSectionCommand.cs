using System;

/// <summary>
/// Section data for opening the zoo: getLotIndex names the lot to show first.
/// </summary>
public class ZooSectionCommand
{
	public Func<int> getLotIndex;

	public ZooSectionCommand(Func<int> getLotIndex)
	{
		this.getLotIndex = getLotIndex;
	}
}
