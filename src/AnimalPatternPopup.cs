using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Shows an animal's token pattern: a tile per cell of the pattern, centred under the title.
/// </summary>
public class AnimalPatternPopup : AlertPopup
{
	public AnimalPatternPopup(AnimalData animal) : base(animal.GetAnimalTitle(), "RESCUE PATTERN", 120, false)
	{
		messageLabel.y = 30;
		float size = 12;
		List<ColRow> colRows = animal.tokenPattern.colRows;
		float midCol = colRows.Max(c => c.col) / 2f, midRow = colRows.Max(c => c.row) / 2f;
		foreach (ColRow colRow in colRows) {
			FSprite cell = new FSprite("Explore/TokenBG_" + animal.rarity.name);
			cell.width = cell.height = size - 1;
			cell.SetPosition((colRow.col - midCol) * size, (colRow.row - midRow) * size - 2);
			contentContainer.AddChild(cell);
		}
	}
}
