/*
 * Parses a text pattern into the cells marked 'x'. Rows are separated by '|', and the column is
 * each character's position in its row.
 */
using System.Collections.Generic;

public class TokenPattern {
	
	public int count;
	public List<ColRow> colRows = new List<ColRow>();
	
	public TokenPattern(string patternString) {
		string[] rowStrings = patternString.Split('|');
		int rowsCount = rowStrings.Length;
		for(int i = 0; i < rowsCount; i++) {
			string rowString = rowStrings[i];
			int colsCount = rowString.Length;
			for(int j = 0; j < colsCount; j++) {
				char c = rowString[j];
				if (c == 'x') {
					// Rows are flipped, so the last row in the string is row 0. For example,
					// "x.|.x" gives (0,1) and (1,0).
					this.colRows.Add(new ColRow(j, rowsCount - 1 - i));
				}
			}
		}
		
		this.count = colRows.Count;
	}
}
