using UnityEngine;

/// <summary>
/// Tells that a habitat's construction has started or finished.
/// </summary>
public class BuildToast : Toast
{
	public BuildToast(bool started, PenData penData) : base((started ? "BUILDING THE " : "FINISHED THE ") + penData.animalData.title.ToUpper() + " HABITAT", new Color(0.2f, 0.5f, 0.3f))
	{
	}
}
