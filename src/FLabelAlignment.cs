/// <summary>
/// Integer-backed label alignment options; Center, listed first, is the zero value.
/// </summary>
public enum FLabelAlignment : int
{
	Center,
	Left,
	Right,
	Custom
}
