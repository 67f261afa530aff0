// Stand-in for Futile's FFont: a placeholder font known by name.
public class FFont
{
	public string name;

	public FFont(string name)
	{
		this.name = name;
	}
}
