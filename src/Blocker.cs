using System;
using UnityEngine;

/// <summary>
/// A full-screen dimmer kept in a holder container; it catches taps behind popups and reports them.
/// </summary>
public class Blocker
{
	public Action<FButton> SignalRelease;

	private FContainer _holder;
	private FButton _button;
	private float _alpha;

	public Blocker(FContainer holder, float alpha)
	{
		_holder = holder;
		_alpha = alpha;
		_button = new FSliceButton(Futile.screen.width, Futile.screen.height, "Box", "Box");
		_button.sprite.color = Color.black;
		_button.alpha = 0;
		_button.SignalRelease += (b) => {
			if(SignalRelease != null) SignalRelease(b);
		};
	}

	public void Show()
	{
		Go.killAllTweensWithTarget(_button);
		_holder.AddChild(_button);
		_button.isTouchable = true;
		Go.to(_button, 0.2f, new TweenConfig().alpha(_alpha));
	}

	public void Hide()
	{
		_button.isTouchable = false;
		Go.to(_button, 0.2f, new TweenConfig().alpha(0).removeWhenComplete());
	}
}
