/// <summary>
/// A number of visitors walking within a rect of the zoo's visitor area.
/// </summary>
public class VisitorGroup
{
	public int count;
	public RXRect area;

	public VisitorGroup(int count, RXRect area)
	{
		this.count = count;
		this.area = area;
	}
}
