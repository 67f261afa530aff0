/*
 * Holds one region's look: its background tile sprite paths, its colours, its button colour and
 * its list of collidables. All sprite paths are built under "Region/<slug>/..." using the owning
 * region's slug. CreateSimpleButtonColor takes buttonColor at the moment it is called, so
 * buttonColor must be set first.
 */
using System.Collections.Generic;
using UnityEngine;

public class RegionTheme {
	
	public RegionData region;
	
	public string empty;
	public string pathTB; // top bottom
	public string pathLR; // left right
	public string pathTL; // top left, etc
	public string pathTR;
	public string pathBL;
	public string pathBR;
	
	public Color bgColor;
	public Color buttonColor;
	
	public Color lightTextColor;
	public Color whiteTextColor;
	
	public List<CollidableData> collidables = new List<CollidableData>();
	 
	/// <summary>
	/// Stays Blue until CreateSimpleButtonColor replaces it.
	/// </summary>
	public SimpleButtonColor simpleButtonColor = SimpleButtonColor.Blue;
	
	public RegionTheme(RegionData region) {
		this.region = region;
	}
	
	public void CreateSimpleButtonColor() {
		simpleButtonColor = new SimpleButtonColor(region.slug, buttonColor, "Explore/"+region.slug+"/SimpleButton");
	}
	
	public void AddStandardTiles() {
		string basePath = "Region/"+region.slug+"/bg/";
		// Every path here is a sprite name built from the slug, not a loaded element.
		this.empty = basePath+"empty";
		this.pathTB = basePath+"pathTB";
		this.pathLR = basePath+"pathLR";
		
		this.pathTL = basePath+"pathTL";
		this.pathTR = basePath+"pathTR";
		
		this.pathBL = basePath+"pathBL";
		this.pathBR = basePath+"pathBR";
	}
	
	/// <summary>
	/// Returns the new entry, so callers can chain its setters. The entry is already in the list.
	/// </summary>
	public CollidableData AddCollidable(string name, RXRect rect) {
		CollidableData collidableData = new CollidableData("Region/"+region.slug+"/colls/"+name, rect);
		collidables.Add(collidableData);
		return collidableData;
	}
}
