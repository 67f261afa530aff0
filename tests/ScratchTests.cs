/*
 * Checks that TokenPattern turns a bar-separated grid into marked cells, with the first segment
 * becoming the highest row.
 */
using Xunit;

public class ScratchTests
{
	[Fact]
	public void TokenPatternReadsMarkedCellsWithRowsFlipped()
	{
		TokenPattern pattern = new TokenPattern("x.|.x|xx");

		Assert.Equal(4, pattern.count);
		Assert.Equal(new[] {"0,2", "1,1", "0,0", "1,0"}, pattern.colRows.ConvertAll(c => c.col + "," + c.row));
	}
}
