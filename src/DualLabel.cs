using UnityEngine;

/// <summary>
/// A label with a drop shadow drawn one unit below it; anchors are applied by offsetting both labels.
/// </summary>
public class DualLabel : FContainer
{
	public FLabel mainLabel;
	public FLabel shadowLabel;

	private float _anchorX = 0.5f;
	private float _anchorY = 0.5f;

	public DualLabel(string font, string text) : this(font, text, Color.white, DZColors.TEXT_SHADOW)
	{
	}

	public DualLabel(string font, string text, Color color, Color shadowColor)
	{
		AddChild(shadowLabel = new FLabel(font, text));
		AddChild(mainLabel = new FLabel(font, text));
		mainLabel.color = color;
		shadowLabel.color = shadowColor;
		Layout();
	}

	public string text
	{
		get { return mainLabel.text; }
		set
		{
			mainLabel.text = shadowLabel.text = value;
			Layout();
		}
	}

	public float textWidth { get { return mainLabel.textRect.width; } }

	public void SetAnchor(float anchorX, float anchorY)
	{
		_anchorX = anchorX;
		_anchorY = anchorY;
		Layout();
	}

	private void Layout()
	{
		Rect r = mainLabel.textRect;
		mainLabel.x = shadowLabel.x = -(r.x + r.width * _anchorX);
		mainLabel.y = -(r.y + r.height * _anchorY);
		shadowLabel.y = mainLabel.y - 1;
	}

	/// <summary>
	/// Flashes the text between the given colour and its own for a second.
	/// </summary>
	public void Blink(Color color)
	{
		Color normal = mainLabel.color;
		float time = 0;
		ListenForUpdate(() => {
			time += Time.deltaTime;
			mainLabel.color = (time < 1 && time % 0.2f < 0.1f) ? color : normal;
			if(time >= 1) RemoveListenForUpdate();
		});
	}
}
