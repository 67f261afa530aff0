/*
 * Builds the catalogue of regions and animals. Setup runs the region factory calls, assigns each
 * region a special word by its position, then runs every animal's Setup. When a config flag is on,
 * it writes all animal slugs as one comma-separated line to a temp file. The slug lookups scan
 * their list in order and return the first match or null.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class AnimalPedia
{
    public List<RegionData> regions = new List<RegionData>();
    public List<AnimalData> allAnimals = new List<AnimalData>();

    public AnimalPedia()
    {
    }

    public void Setup()
    {
        AnimalRegions.CreateFarm();
        AnimalRegions.CreateOutback();
        AnimalRegions.CreateSavanna();
        AnimalRegions.CreateNorthern();
        AnimalRegions.CreatePolar();
        AnimalRegions.CreateJungle();
        AnimalRegions.CreateDinos();
        AnimalRegions.CreateIceAge();

        // Words are assigned by list position, so regions must hold at least eight entries in
        // creation order; fewer would throw ArgumentOutOfRangeException.
        int regionIndex = 0;
        regions[regionIndex++].specialWord = "YOU";
        regions[regionIndex++].specialWord = "WILL";
        regions[regionIndex++].specialWord = "GET";
        regions[regionIndex++].specialWord = "FUNKY";
        regions[regionIndex++].specialWord = "WITH";
        regions[regionIndex++].specialWord = "BUS";
        regions[regionIndex++].specialWord = "TAP";
        regions[regionIndex++].specialWord = DZUtils.GetNameForInt(9).ToUpper();

        for (int i = 0; i < this.allAnimals.Count; i++)
        {
            AnimalData animal = this.allAnimals[i];
            animal.Setup();
        }

        if (Config.SHOULD_LOG_ANIMAL_NAMES_TO_FILE)
        {
            StringBuilder sb = new StringBuilder();
            // A comma goes before every slug except the first, giving "cow,pig,hen" with no
            // trailing separator.
            for (int i = 0, len = this.allAnimals.Count; i < len; i++)
            {
                AnimalData animal = this.allAnimals[i];
                if (i != 0)
                {
                    sb.Append(",");
                }
                sb.Append(animal.slug);
            }
            string path = DZUtils.WriteTempFile("AnimalNames.txt", sb.ToString());
            DZDebug.Log("animal names written to " + path);
        }
    }

    public RegionData GetRegionWithSlug(string slug)
    {
        for (int i = 0, len = this.regions.Count; i < len; i++)
        {
            if (this.regions[i].slug == slug)
            {
                return this.regions[i];
            }
        }
        return null;
    }

    /// <summary>
    /// With duplicate slugs the earliest animal in allAnimals wins; an unknown slug returns null.
    /// </summary>
    public AnimalData GetAnimalWithSlug(string slug)
    {
        for (int i = 0, len = this.allAnimals.Count; i < len; i++)
        {
            if (this.allAnimals[i].slug == slug)
            {
                return this.allAnimals[i];
            }
        }
        return null;
    }
}
