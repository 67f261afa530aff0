using System;

/// <summary>
/// Fixed time units.
/// </summary>
public class Constants
{
	public const long TICKS_IN_A_MINUTE = TimeSpan.TicksPerMinute;
}
