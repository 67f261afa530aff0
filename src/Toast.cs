using UnityEngine;

/// <summary>
/// A short message bar that the ToastManager slides in at the top of the screen.
/// </summary>
public class Toast : FContainer
{
	public float duration = 2.5f;

	public Toast(string text, Color color)
	{
		FSprite bg = new FSprite("Box");
		bg.width = Config.WIDTH;
		bg.height = Config.TOAST_HEIGHT;
		bg.color = color;
		AddChild(bg);
		AddChild(new DualLabel(DZFonts.SMALL_BOLD, text));
	}
}
