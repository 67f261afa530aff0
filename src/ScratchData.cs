using System.Collections.Generic;

/// <summary>
/// What one rescue trip hides: the tokens on the grid and the animals among them.
/// </summary>
public class ScratchData
{
	public List<Token> tokens = new List<Token>();
	public List<AnimalData> animals = new List<AnimalData>();
}
