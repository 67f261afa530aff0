// Stand-in for Futile's FFacetType: renderer buffer sizes, kept but unused.
public class FFacetType
{
	public static FFacetType Quad = new FFacetType();

	public int maxEmptyAmount, expansionAmount, initialAmount;
}
