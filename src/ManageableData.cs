/*
 * Base for one piece of saved state. DataManager uses slug as the piece's key in the save file and
 * calls InitDefault, InitWithJSON and GetJSON, which subclasses override.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManageableData
{
	public string slug;

	public ManageableData(string slug)
	{
		this.slug = slug;
	}

	public virtual void InitDefault()
	{
		
	}

	public virtual void InitWithJSON(Dictionary<string, object> dict)
	{
		
	}

	public virtual Dictionary<string, object> GetJSON()
	{
		return null;
	}
}
