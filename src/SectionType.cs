/// <summary>
/// Section kinds: none, zoo, explore and bus.
/// </summary>
public enum SectionType
{
    None,
    Zoo,
    Explore,
    Bus
}
