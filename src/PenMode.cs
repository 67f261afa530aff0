/// <summary>
/// Pen modes: none, normal, sleeping, discoing and building.
/// </summary>
public enum PenMode
{
    None,
    Normal,
    Sleeping,
    Discoing,
    Building
}
