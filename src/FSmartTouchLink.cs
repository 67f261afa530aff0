/*
 * Forwards every smart-touch callback to the object passed to the constructor, and returns that
 * object's began result unchanged. It enables smart touch on itself, so the target gets touches
 * through this node's place in the display tree.
 */
using UnityEngine;

public class FSmartTouchLink : FNode, FCapturedTouchableInterface, FSmartTouchableInterface
{
    public FSmartTouchableInterface inter;

    public FSmartTouchLink(FSmartTouchableInterface inter)
    {
        this.inter = inter;
        EnableSmartTouch();
    }

    public bool HandleSmartTouchBegan(int touchIndex, FTouch touch)
    {
        return inter.HandleSmartTouchBegan(touchIndex, touch);
    }

    public void HandleSmartTouchMoved(int touchIndex, FTouch touch)
    {
        inter.HandleSmartTouchMoved(touchIndex, touch);
    }

    public void HandleSmartTouchEnded(int touchIndex, FTouch touch)
    {
        inter.HandleSmartTouchEnded(touchIndex, touch);
    }

    public void HandleSmartTouchCanceled(int touchIndex, FTouch touch)
    {
        inter.HandleSmartTouchCanceled(touchIndex, touch);
    }
}
