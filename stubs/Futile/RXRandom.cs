// Stand-in for Futile's RXRandom: random numbers and picks from a stack of seeded generators.
using System.Collections.Generic;

public static class RXRandom
{
	private static System.Random _random = new System.Random();
	private static Stack<System.Random> _pushed = new Stack<System.Random>();

	public static void PushSeed(int seed)
	{
		_pushed.Push(_random);
		_random = new System.Random(seed);
	}

	public static void PopSeed() => _random = _pushed.Pop();

	public static float Float() => (float)_random.NextDouble();
	public static bool Bool() => _random.Next(2) == 0;
	public static int Int(int max) => _random.Next(max);
	public static float Range(float min, float max) => min + (max - min) * Float();
	public static int Range(int min, int max) => _random.Next(min, max);
	public static T GetRandomItem<T>(List<T> items) => items[Int(items.Count)];
	public static object GetRandomItem(params object[] items) => items[Int(items.Length)];
	public static string GetRandomString(params string[] items) => items[Int(items.Length)];

	public static string GenerateRandomString(int length)
	{
		const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
		char[] result = new char[length];
		for (int i = 0; i < length; i++) result[i] = chars[Int(chars.Length)];
		return new string(result);
	}
}
