using UnityEngine;

/// <summary>
/// The disco light colour, fading through a few disco colours; Core updates it each frame.
/// </summary>
public class PartyManager
{
	private const float SECONDS_PER_COLOR = 0.4f;

	private static Color[] COLORS = {
		RXUtils.GetColorFromHex(0xFF3FA4),
		RXUtils.GetColorFromHex(0xFFE23F),
		RXUtils.GetColorFromHex(0x3FFF7C),
		RXUtils.GetColorFromHex(0x3FC8FF),
		RXUtils.GetColorFromHex(0xA43FFF)
	};

	public Color currentColor = COLORS[0];

	private float _time;

	public void Update()
	{
		_time += Time.deltaTime;
		float step = _time / SECONDS_PER_COLOR;
		int index = (int)step;
		currentColor = Color.Lerp(COLORS[index % COLORS.Length], COLORS[(index + 1) % COLORS.Length], step - index);
	}
}
