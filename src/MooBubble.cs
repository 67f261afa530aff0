using UnityEngine;

/// <summary>
/// Speech bubble above an entity, shown for a moment in ZooSection.bubbleContainer, then faded
/// out and removed.
/// </summary>
public class MooBubble : FContainer
{
	public MooBubble(Entity speaker, bool isOnLeft, string text, MooBubbleType bubbleType)
	{
		AddChild(new DualLabel(DZFonts.TINY, text, DZColors.SPEECH_TEXT, DZColors.SPEECH_TEXT_SHADOW));
		SetPosition(speaker.entityArea.LocalToOther(new Vector2(speaker.x, speaker.y + 20f), ZooSection.instance.bubbleContainer));
		Go.to(this, 0.3f, new TweenConfig().setDelay(2f).alpha(0f).removeWhenComplete());
	}
}
