/// <summary>
/// Three bubble kinds: animal, visitor and tip.
/// </summary>
public enum MooBubbleType
{
    Animal,
    Visitor,
    Tip
}
