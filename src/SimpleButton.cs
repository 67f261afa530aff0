using System;
using UnityEngine;

/// <summary>
/// A skinned button with a label. A tap runs SignalTap while enabled, or SignalDisabledTap while
/// disabled when canTapWhileDisabled is set; an enable check is re-read every frame.
/// </summary>
public class SimpleButton : FContainer
{
	public FButton button;
	public DualLabel mainLabel;
	public DualLabel subLabel;

	public Action<SimpleButton> SignalTap;
	public Action<SimpleButton> SignalDisabledTap;

	public EffectManager effectManager;
	public bool shouldDoTapEffect = true;
	public bool canTapWhileDisabled;
	public bool shouldBlink;
	public bool isEnabled = true;

	private SimpleButtonColor _color;
	private Func<bool> _enableCheck;

	public SimpleButton(string text, float width, float height, SimpleButtonColor color) : this(text, width, height, color, true)
	{
	}

	public SimpleButton(string text, float width, float height, SimpleButtonColor color, bool isBold) : this(text, width, height, color, isBold, isBold ? DZFonts.MEDIUM_BOLD : DZFonts.MEDIUM)
	{
	}

	public SimpleButton(string text, float width, float height, SimpleButtonColor color, bool isBold, string font)
	{
		AddChild(button = new FSliceButton(width, height, color.path, color.path));
		_color = color;
		button.SignalRelease += HandleRelease;
		AddChild(mainLabel = new DualLabel(font, text));
		ListenForUpdate(HandleUpdate);
	}

	public float width
	{
		get { return button.sprite.width; }
		set { button.sprite.width = value; }
	}

	public SimpleButtonColor color
	{
		get { return _color; }
		set
		{
			_color = value;
			button.SetElements(value.path, value.path);
		}
	}

	public void SetEnableCheck(Func<bool> enableCheck)
	{
		_enableCheck = enableCheck;
		isEnabled = enableCheck();
	}

	/// <summary>
	/// Adds a second, smaller line: the main label moves to mainY and the sub label sits at subY.
	/// </summary>
	public void AddSubLabel(DualLabel label, float mainY, float subY)
	{
		AddChild(subLabel = label);
		mainLabel.y = mainY;
		subLabel.y = subY;
	}

	private void HandleRelease(FButton b)
	{
		if(isEnabled)
		{
			if(shouldDoTapEffect && effectManager != null)
			{
				Vector2 pos = effectManager.OtherToLocal(this, Vector2.zero);
				effectManager.ShowParticleBurst(pos.x, pos.y, 10, "Extra/Particle_Star", Color.white, _color.color);
			}
			if(SignalTap != null) SignalTap(this);
		}
		else if(canTapWhileDisabled && SignalDisabledTap != null)
		{
			SignalDisabledTap(this);
		}
	}

	private void HandleUpdate()
	{
		if(_enableCheck != null) isEnabled = _enableCheck();
		button.alpha = mainLabel.alpha = isEnabled ? 1f : 0.5f;
		button.sprite.color = (shouldBlink && Time.time % 0.6f < 0.3f) ? new Color(1f, 1f, 0.6f) : Color.white;
	}
}
