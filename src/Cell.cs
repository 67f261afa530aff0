/// <summary>
/// A mutable column and row pair; the parameterless constructor leaves both at 0.
/// </summary>
public class Cell {
	
	public int col;
	public int row;
	
	public Cell() {
		
	}
	
	public Cell(int col, int row) {
		this.col = col;
		this.row = row;
	}
	
}
