/*
 * Defines button skins. The seven shared static instances are passed around by reference, for
 * example to SimpleButton, which uses path for both its normal and pressed element and color for
 * the tap particle burst.
 */
using UnityEngine;

/// <summary>
/// A button skin: a name, its tint colour and the atlas element of the button.
/// </summary>
public class SimpleButtonColor
{
	public static SimpleButtonColor Blue = new SimpleButtonColor("Blue", new Color(0.2f, 0.4f, 0.9f), "UI/SimpleButton_Blue");
	public static SimpleButtonColor Cyan = new SimpleButtonColor("Cyan", new Color(0f, 0.75f, 0.95f), "UI/SimpleButton_Cyan");
	public static SimpleButtonColor Green = new SimpleButtonColor("Green", new Color(0.3f, 0.8f, 0.2f), "UI/SimpleButton_Green");
	public static SimpleButtonColor Orange = new SimpleButtonColor("Orange", new Color(1f, 0.6f, 0.1f), "UI/SimpleButton_Orange");
	public static SimpleButtonColor Pink = new SimpleButtonColor("Pink", new Color(1f, 0.4f, 0.7f), "UI/SimpleButton_Pink");
	public static SimpleButtonColor Purple = new SimpleButtonColor("Purple", new Color(0.6f, 0.3f, 0.8f), "UI/SimpleButton_Purple");
	public static SimpleButtonColor Red = new SimpleButtonColor("Red", new Color(0.9f, 0.2f, 0.2f), "UI/SimpleButton_Red");

	public string name;
	/// <summary>
	/// Tint of the star particles a SimpleButton emits on an enabled tap.
	/// </summary>
	public Color color;
	/// <summary>
	/// The atlas element used for the button's up and down state.
	/// </summary>
	public string path;

	public SimpleButtonColor(string name, Color color, string path)
	{
		this.name = name;
		this.color = color;
		this.path = path;
	}
}
