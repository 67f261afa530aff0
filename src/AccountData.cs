/*
 * Keeps a named map from string keys to integer counts and saves or loads it as one string entry,
 * stored under the instance's name in a shared dictionary. The map is created only by InitDefault
 * or InitWithJSON, so one of them must run before Get, Set, Modify or Clear.
 */
using System.Collections.Generic;

public class AccountData {
	
	public string name;
	public Dictionary<string, int> dict;
	
	public AccountData(string name) {
		this.name = name;
	}
	
	public void Clear() {		
		this.dict.Clear();
	}
	
	/// <summary>
	/// A missing key reads as 0, because TryGetValue leaves val at its default when nothing is
	/// found.
	/// </summary>
	public int Get(string identifier) {
		int val;
		this.dict.TryGetValue(identifier, out val);
	
		return val;
	}
	
	public int Set(string identifier, int amount) {
		if (this.dict.ContainsKey(identifier)) {
			this.dict[identifier] = amount;
		} else {
			this.dict.Add(identifier, amount);
		}
		
		return amount;
	}
	
	/// <summary>
	/// An absent key starts from zero, so Modify("a", 3) on an empty map stores and returns 3, and
	/// a later Modify("a", -1) returns 2.
	/// </summary>
	public int Modify(string identifier, int delta) {
		int val;
		if (this.dict.ContainsKey(identifier)) {
			val = this.dict[identifier] + delta;
			this.dict[identifier] = val;
		} else {
			this.dict.Add(identifier, delta);
			val = delta;
		}
		
		return val;
	}
			
	public void InitDefault() {
		this.dict = new Dictionary<string, int>();
	}
	
	public void InitWithJSON(Dictionary<string, object> inputDict) {
		object val;
		// If the dictionary has no entry under this name, an empty map is created.
		if (inputDict.TryGetValue(this.name, out val)) {
			this.dict = DZUtils.DictifyString(val.ToString());
		} else {
			this.InitDefault();
		}
	}
		
	public void WriteJSON(Dictionary<string, object> outputDict) {
		outputDict.Add(this.name, DZUtils.StringifyDict(this.dict));
	}
}
