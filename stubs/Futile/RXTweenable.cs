// Stand-in for Futile's RXTweenable: a number that tweens and signals each change.
using System;

public class RXTweenable
{
	public Action SignalChange;

	private float _amount;

	public RXTweenable(float amount)
	{
		_amount = amount;
	}

	public float amount
	{
		get { return _amount; }
		set
		{
			_amount = value;
			SignalChange?.Invoke();
		}
	}

	public void To(float amount, float duration, TweenConfig config) => Go.to(this, duration, config.floatProp("amount", amount));
}
