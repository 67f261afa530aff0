/// <summary>
/// Offers a disco when many pens sleep.
/// </summary>
public class DiscoWakeCard : Card
{
}
