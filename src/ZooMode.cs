/// <summary>
/// Two zoo modes: normal, the zero value, and disco.
/// </summary>
public enum ZooMode
{
    Normal,
    Disco
}
