/*
 * A countdown driven by the accountant: ticksLeft is the stored remaining time, while ForceAdvance
 * works on useTicksLeft and reassigns both callbacks on every call.
 */
using System;

public class TickTimer
{
    public long ticksLeft;
    public long useTicksLeft;
    public Action<long> ProcessTicks;
    public Action HandleEnd;
    public string name;

    public TickTimer(string name)
    {
        this.name = name;
        ticksLeft = 0;
    }

    public TickTimer()
    {
        this.name = string.Empty;
        ticksLeft = 0;
    }
}
