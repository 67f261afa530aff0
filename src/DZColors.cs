/*
 * A shared colour palette. Each colour is built either from RGB or RGBA float parts or from an
 * integer hex value passed to RXUtils or RXColor. Several entries repeat the same values under
 * different names.
 */
using UnityEngine;

public class DZColors {
	
	public static Color COIN = new Color(1f, 0.9f, 0.1f);
	/// <summary>
	/// The value is written as a decimal integer, not a hex literal.
	/// </summary>
	public static Color COIN_SHADOW = RXUtils.GetColorFromHex(8535574);

	public static Color WAKE_UP_BONUS = new Color(1f, 0.9f, 0.5f);
	/// <summary>
	/// Same colour values as SPEECH_BG.
	/// </summary>
	public static Color BUX = new Color(0.94f, 0.98f, 1f);
	public static Color BUX_SHADOW = new Color(0f, 0.05f, 0.1f, 0.2f);
	
	public static Color POPUP_BROWN = new Color(0.4f, 0.3f, 0.1f);
	/// <summary>
	/// Its alpha is 0, so this shadow is fully transparent, just like NO_SHADOW.
	/// </summary>
	public static Color POPUP_BROWN_SHADOW = new Color(0.2f, 0.1f, 0.05f, 0f);
	
	public static Color NO_SHADOW = new Color(0,0,0,0);
	
	public static Color POPUP_PURPLE = new Color(0.4f, 0.1f, 0.3f);
	public static Color POPUP_GREEN = new Color(0.15f, 0.3f, 0.1f);

	public static Color SPEECH_BG = new Color(0.94f, 0.98f, 1f);
	/// <summary>
	/// Same colour values as POPUP_BROWN.
	/// </summary>
	public static Color SPEECH_TEXT = new Color(0.4f, 0.3f, 0.1f);
	public static Color SPEECH_TEXT_SHADOW = new Color(0.2f, 0.1f, 0.05f, 0.1f);
	
	public static Color TEXT_SHADOW = new Color(0,0,0,0.3f);
	public static Color TEXT_SHADOW_LIGHT = new Color(0,0,0,0.2f);


	/// <summary>
	/// 0xDEFF is the same as 0x00DEFF, so the red part of this colour is zero.
	/// </summary>
	public static Color TEXT_TIME_BLUE = RXColor.GetColorFromHex(0xDEFF);
	public static Color TEXT_TIME_BLUE_LIGHT = new Color(0.7f, 0.95f, 1f);
	
	public static Color TEXT_COIN_YELLOW = RXColor.GetColorFromHex(0xFFD800);
	public static Color TEXT_COIN_YELLOW_LIGHT = new Color(1f, 1f, 0.6f);
	
	public static Color TEXT_FREED_GREEN = RXColor.GetColorFromHex(0xA3FEA0);

	public static Color LIGHT_YELLOW = new Color(1f, 1f, 0.7f);
	
	public static Color SLEEP_TINT = new Color(0.65f, 0.6f, 0.75f);
	public static Color DISCO_TINT = new Color(0.4f, 0.4f, 0.52f);
}
