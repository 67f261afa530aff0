// Stand-in for Futile's FButton: a sprite that claims touches inside it and signals press and release.
using System;

public class FButton : FContainer, FSingleTouchableInterface
{
	public FSprite sprite;
	public bool isTouchable = true;
	public Action<FButton> SignalPress, SignalRelease;
	FAtlasElement _upElement, _downElement;

	public FButton(string upElementName, string downElementName = null) : this(new FSprite(upElementName), upElementName, downElementName)
	{
	}

	protected FButton(FSprite sprite, string upElementName, string downElementName)
	{
		AddChild(this.sprite = sprite);
		SetElements(upElementName, downElementName ?? upElementName);
		EnableSingleTouch();
	}

	public float anchorX { get { return sprite.anchorX; } set { sprite.anchorX = value; } }
	public float anchorY { get { return sprite.anchorY; } set { sprite.anchorY = value; } }

	public void SetElements(string upElementName, string downElementName)
	{
		_upElement = Futile.atlasManager.GetElementWithName(upElementName);
		_downElement = Futile.atlasManager.GetElementWithName(downElementName);
		sprite.element = _upElement;
	}

	bool IsTouchInside(FTouch touch)
	{
		return isTouchable && sprite.localRect.Contains(sprite.GetLocalTouchPosition(touch));
	}

	public bool HandleSingleTouchBegan(FTouch touch)
	{
		for (FNode node = this; node != null; node = node.container)
		{
			if (!node.isVisible) return false;
		}
		if (!IsTouchInside(touch)) return false;
		sprite.element = _downElement;
		if (SignalPress != null) SignalPress(this);
		return true;
	}

	public void HandleSingleTouchMoved(FTouch touch)
	{
		sprite.element = IsTouchInside(touch) ? _downElement : _upElement;
	}

	/// <summary>
	/// A release outside the sprite only restores the up image, while Futile's button also sends
	/// SignalReleaseOutside.
	/// </summary>
	public void HandleSingleTouchEnded(FTouch touch)
	{
		sprite.element = _upElement;
		if (IsTouchInside(touch) && SignalRelease != null) SignalRelease(this);
	}

	public void HandleSingleTouchCanceled(FTouch touch)
	{
		sprite.element = _upElement;
	}
}
