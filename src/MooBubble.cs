using UnityEngine;

/// <summary>
/// Speech bubble above an entity, added to ZooSection.bubbleContainer by the caller: it pops up,
/// stays for a moment, then fades out and removes itself. It leans away from the lot's edge: to
/// the right of a speaker on the left half, else to the left. Tips come in yellow.
/// </summary>
public class MooBubble : FContainer
{
	public MooBubble(Entity speaker, bool isOnLeft, string text, MooBubbleType bubbleType)
	{
		DualLabel label = new DualLabel(DZFonts.TINY, text, DZColors.SPEECH_TEXT, DZColors.SPEECH_TEXT_SHADOW);
		label.SetAnchor(isOnLeft ? 0 : 1, 0.5f);
		label.x = isOnLeft ? 3 : -3;
		FSliceSprite bg = new FSliceSprite("UI/SpeechBubble", label.textWidth + 6, 12, 4, 4, 4, 4);
		bg.SetAnchor(isOnLeft ? 0 : 1, 0.5f);
		bg.color = bubbleType == MooBubbleType.Tip ? DZColors.LIGHT_YELLOW : DZColors.SPEECH_BG;
		AddChild(bg);
		AddChild(label);
		SetPosition(speaker.entityArea.LocalToOther(new Vector2(speaker.x, speaker.y + 20f), ZooSection.instance.bubbleContainer));
		scale = 0;
		Go.to(this, 0.2f, new TweenConfig().scaleXY(1).backOut());
		Go.to(this, 0.3f, new TweenConfig().setDelay(2.5f).alpha(0f).removeWhenComplete());
	}
}
