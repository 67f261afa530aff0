using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void ConfigSetupLaysOutTheHostScreen()
	{
		Host.Start(TestData.NewFolder());

		Assert.Equal(180, Config.WIDTH);
		Assert.Equal(320, Config.HEIGHT);
		Assert.Equal(-115, Config.FOOTER_Y);
		Assert.Equal(9, Config.LOT_COLS);
		Assert.Equal(-72, Config.LOT_X);
		Assert.Equal(21, Config.LOT_ROWS);
		Assert.Equal(-92, Config.LOT_Y);
		Assert.Equal(150, Config.POPUP_WIDTH);
	}
}
