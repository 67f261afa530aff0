using System.IO;

// A fresh, empty data folder for each start of the game.
public static class TestData
{
	public static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "zoo-tests", Path.GetRandomFileName());
		Directory.CreateDirectory(path);
		return path;
	}
}
