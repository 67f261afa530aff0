using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Data folders and saves for starts of the game, and what its screen shows.
public static class TestData
{
	// A fresh, empty data folder.
	public static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), "zoo-tests", Path.GetRandomFileName());
		Directory.CreateDirectory(path);
		return path;
	}

	// A folder with a save the game wrote itself: a first start, the changes given, then a save.
	public static string NewSave(Action changes)
	{
		string folder = NewFolder();
		Host.Start(folder);
		changes();
		Core.instance.SaveAllData();
		return folder;
	}

	// A tap on the label, which must be there, then the frames of the wait.
	public static void Tap(string text, float wait = 1)
	{
		Assert.True(Host.TapLabel(text), text);
		Host.Wait(wait);
	}

	// Whether a visible label reads the text, line breaks read as spaces.
	public static bool Shows(string text)
	{
		return Host.Labels().Any(l => l.text.Replace('\n', ' ') == text.Replace('\n', ' '));
	}
}
