/// <summary>
/// Panel identifiers, with None listed first so it is the zero value.
/// </summary>
public enum PanelType
{
    None,
    MainMenu,
    Store,
    Options,
    Credits,
    Stats,
    CoinStatus,
    Minimap,
    RegionSelect,
    PaperSelect
}
