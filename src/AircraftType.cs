/// <summary>
/// Balloon is zero and the default; values run 0 to 7 in declaration order.
/// </summary>
public enum AircraftType
{
    Balloon,
    Ultralight,
    SmallHeli,
    LargeHeli,
    DualRotor,
    Blimp,
    Warper,
    Timeboni
}
