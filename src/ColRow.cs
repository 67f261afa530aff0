/// <summary>
/// A mutable column and row pair, used by TokenPattern for marked cells; the parameterless
/// constructor leaves both at 0.
/// </summary>
public class ColRow {
	
	public int col;
	public int row;
	
	public ColRow() {
		
	}
	
	public ColRow(int col, int row) {
		this.col = col;
		this.row = row;
	}
	
}
