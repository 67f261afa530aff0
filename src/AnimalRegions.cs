/*
 * Each CreateX call makes one region through CreateRegion, which appends it to
 * Core.animalPedia.regions and takes the next index, then adds its six animals through Add.
 * Prices, the aircraft's bux cost, the tier and the animals' times all come from that index, so
 * calling the builders in another order changes every region's numbers. CreateRegion reads
 * Core.animalPedia and Core.tierManager, so both must exist before any builder runs, and the tier
 * list needs an entry for every index reached.
 */
using UnityEngine;

/// <summary>
/// Builds the eight regions with their theme, aircraft, prices, tier, song, newspaper and six animals
/// (three common, two rare, one mythical), one for each statue slot of the region's garden.
/// Each builder adds its region to the pedia, so the call order sets each region's index.
/// </summary>
public class AnimalRegions
{
	/// <summary>
	/// Short aliases passed as Add's rarity argument; Add also compares against them to choose the
	/// build-time factor.
	/// </summary>
	private static AnimalRarity C = AnimalRarity.Common;
	private static AnimalRarity R = AnimalRarity.Rare;
	private static AnimalRarity M = AnimalRarity.Mythical;

	public static void CreateFarm()
	{
		// If built first, at index 0: aircraftBuxCost is 20, and trips start at 100, rise 25 per
		// trip and stop at 300. The last three strings name the collidables.
		RegionData r = CreateRegion("Farm", "Farm", 0x7BC043, 0x4E9A2C, 0xD9F2B4, AircraftType.Balloon, "Balloon", 100, 100, "Farm Gazette", "Farmer Jo", "she", "hay", "flower", "rock");
		Add(r, "Duck", C, 1, "xx", "QUACK!");
		Add(r, "Goat", C, 1, "x|x", "MEH!");
		// Coins is a double, so fractional values such as 1.5 are allowed.
		Add(r, "Lamb", C, 1.5, "x.x", "BAA!");
		Add(r, "Donkey", R, 3, "xxx|..x", "HEE-HAW!");
		Add(r, "Cow", R, 3, "xx|.x|.x", "MOO!");
		Add(r, "Golden Hen", M, 6, "x.x|.x.|x.x", "CLUCK!");
	}

	public static void CreateOutback()
	{
		RegionData r = CreateRegion("Outback", "Outback", 0xD9822B, 0xB55D1C, 0xFFD9A8, AircraftType.Ultralight, "Ultralight", 5000, 600, "Outback Post", "Ranger Mick", "he", "bush", "rock", "bone");
		Add(r, "Emu", C, 4, "xxx", "BOOM BOOM!");
		Add(r, "Wombat", C, 4, "xx|x.", "SNUFFLE!");
		Add(r, "Kangaroo", C, 5, "x.x|x..", "BOING!");
		Add(r, "Koala", R, 10, "xx|xx", "MUNCH!");
		Add(r, "Dingo", R, 10, "x..x|.xx.", "AROO!");
		Add(r, "Cassowary", M, 24, "xxx|.x.|.x.", "HONK!");
	}

	public static void CreateSavanna()
	{
		RegionData r = CreateRegion("Savanna", "Savanna", 0xE3C14D, 0xB8902A, 0xFFF0B0, AircraftType.SmallHeli, "Small Copter", 20000, 2000, "Savanna Times", "Dr. Amina", "she", "grass", "rock", "bush");
		Add(r, "Zebra", C, 12, "x.x.x", "NEIGH!");
		Add(r, "Gazelle", C, 12, "x|x|x", "HOP!");
		Add(r, "Warthog", C, 14, "xx.|..x", "SNORT!");
		Add(r, "Giraffe", R, 30, "x|x|xx", "HUM!");
		Add(r, "Hippo", R, 30, "xx|..|xx", "SPLASH!");
		Add(r, "Elephant", M, 72, "xxx|xxx", "TOOT!");
	}

	public static void CreateNorthern()
	{
		RegionData r = CreateRegion("Northern", "Northern", 0x3E8E5E, 0x2A6B43, 0xBCE8C8, AircraftType.LargeHeli, "Big Copter", 60000, 6000, "Northern Star", "Trapper Lou", "he", "pinecone", "stump", "leaf");
		Add(r, "Beaver", C, 30, "xx|.x", "CHOMP!");
		Add(r, "Raccoon", C, 30, "x..|.x.|..x", "RUMMAGE!");
		Add(r, "Skunk", C, 35, "x.|xx", "PHEW!");
		Add(r, "Caribou", R, 75, "x.x|x.x", "GRUNT!");
		Add(r, "Grizzly Bear", R, 80, "xxxx", "GROWL!");
		Add(r, "Bald Eagle", M, 180, "x...x|.x.x.|..x..", "SCREECH!");
	}

	public static void CreatePolar()
	{
		RegionData r = CreateRegion("Polar", "Polar", 0x9FD8F0, 0x4A9CC8, 0xE6F7FF, AircraftType.DualRotor, "Twin Rotor", 150000, 15000, "Polar Press", "Captain Ida", "she", "ice", "fish", "snow");
		Add(r, "Seal", C, 80, "x.x", "ARF!");
		Add(r, "Puffin", C, 80, "xx", "PIP!");
		Add(r, "Penguin", C, 90, "x|x|x", "WADDLE!");
		Add(r, "Sea Lion", R, 200, "xxx.|...x", "BARK!");
		Add(r, "Narwhal", R, 200, "x...|.x..|..x.|...x", "TOOT!");
		Add(r, "Polar Bear", M, 480, "xx|xx|xx", "BRRR!");
	}

	public static void CreateJungle()
	{
		RegionData r = CreateRegion("Jungle", "Jungle", 0x2F9E44, 0x1E7A30, 0xB8F0A0, AircraftType.Blimp, "Blimp", 400000, 40000, "Jungle Drum", "Explorer Raj", "he", "leaf", "banana", "vine");
		Add(r, "Parrot", C, 200, "x.x", "SQUAWK!");
		Add(r, "Monkey", C, 200, "x|x", "OOH OOH!");
		Add(r, "Toucan", C, 220, "x.|.x", "TOK!");
		Add(r, "Sloth", R, 500, "x|x|x|x", "ZZZ...");
		Add(r, "Tapir", R, 500, "xx.|.xx", "SNIFF!");
		Add(r, "Gorilla", M, 1200, "xxx|x.x|x.x", "THUMP THUMP!");
	}

	public static void CreateDinos()
	{
		RegionData r = CreateRegion("Dinos", "Dinosaur", 0x8E6B3A, 0x6B4E26, 0xF0D8A8, AircraftType.Warper, "Warper", 1000000, 100000, "Dino Digest", "Professor Bone", "he", "fern", "egg", "bone");
		Add(r, "Raptor", C, 500, "xx", "SKREE!");
		Add(r, "Iguanodon", C, 500, "x|.|x", "HONK!");
		Add(r, "Stegosaur", C, 550, "x.x.x", "STOMP!");
		Add(r, "Pterodactyl", R, 1250, "x...x|.x.x.", "CAW!");
		Add(r, "Ankylosaur", R, 1250, "xx|xx", "THWACK!");
		Add(r, "Tyrannosaur", M, 3000, "x..|xx.|xxx", "RAWR!");
	}

	public static void CreateIceAge()
	{
		// The slug has no space because it builds the newspaper path, here
		// Region/IceAge/newspaper; the title keeps the space.
		RegionData r = CreateRegion("IceAge", "Ice Age", 0xB8D8E8, 0x6A98B8, 0xEEF8FF, AircraftType.Timeboni, "Time Machine", 2500000, 250000, "Frozen Chronicle", "Dr. Frost", "she", "ice", "snowball", "tusk");
		Add(r, "Cave Bear", C, 1200, "xx|x.", "GRR!");
		Add(r, "Giant Beaver", C, 1200, "x.|xx", "CHOMP!");
		Add(r, "Woolly Rhino", C, 1300, "xxx", "SNORT!");
		Add(r, "Glyptodon", R, 3000, "xxx|.x.", "CLONK!");
		Add(r, "Ground Sloth", R, 3000, "x|xx|x", "YAWN!");
		Add(r, "Mammoth", M, 7200, "xxxx|x..x", "PAWOO!");
	}

	/// <summary>
	/// The region's tier has its index; a trip's price starts at exploreCost, rises a quarter of it
	/// per trip and stops at three times it; the bux price of the aircraft grows with the index.
	/// </summary>
	private static RegionData CreateRegion(string slug, string title, uint bgHex, uint buttonHex, uint lightHex, AircraftType aircraftType, string aircraftTitle, int aircraftCost, int exploreCost, string paperTitle, string paperAuthor, string authorPronoun, params string[] collidables)
	{
		RegionData region = new RegionData(slug, title);
		// The count is read before the add, so the first region gets 0 and each later one the next
		// number.
		region.index = Core.animalPedia.regions.Count;
		Core.animalPedia.regions.Add(region);

		RegionTheme theme = region.theme;
		theme.AddStandardTiles();
		theme.bgColor = RXUtils.GetColorFromHex(bgHex);
		theme.buttonColor = RXUtils.GetColorFromHex(buttonHex);
		theme.lightTextColor = RXUtils.GetColorFromHex(lightHex);
		theme.whiteTextColor = Color.white;
		theme.CreateSimpleButtonColor();
		foreach (string name in collidables)
		{
			// Every collidable gets the same 12 by 8 box centred on its origin, from -6 to 6
			// across and -4 to 4 up.
			theme.AddCollidable(name, new RXRect(-6, -4, 12, 8));
		}

		// The aircraft's slug is the enum name in lower case, so AircraftType.SmallHeli gives
		// smallheli.
		region.aircraft = new AircraftData(aircraftType.ToString().ToLower(), aircraftTitle, aircraftType);
		region.aircraftCost = aircraftCost;
		// Bux cost rises 40 per index: index 0 costs 20 and index 7 costs 300.
		region.aircraftBuxCost = 20 + region.index * 40;
		region.baseExploreCost = exploreCost;
		// Integer division; every exploreCost here is a multiple of 4, so 5000 gives an increment
		// of 1250 and a cap of 15000.
		region.exploreCostIncrement = exploreCost / 4;
		region.maxExploreCost = exploreCost * 3;
		// Indexes the tier list directly, so there must be a tier at every region index.
		region.tier = Core.tierManager.tiers[region.index];
		region.song = new MusicSong(DZSounds.MUSIC_RESCUE);

		region.newspaperTitle = paperTitle;
		region.newspaperPath = "Region/" + slug + "/newspaper";
		region.newspaperAuthor = paperAuthor;
		region.newspaperAuthPronoun = authorPronoun;
		return region;
	}

	/// <summary>
	/// Awake time, its gain per level and build time grow with the region's index; rarer animals take
	/// longer to build and the mythical ones animate.
	/// </summary>
	private static void Add(RegionData region, string title, AnimalRarity rarity, double coins, string pattern, string saying)
	{
		// n counts regions from 1. For the third region (index 2), n is 3: base awake time (0, 15,
		// 0), increment (0, 3, 0), and a last build-time argument of 90 for common, 180 for rare
		// and 360 for mythical.
		int n = region.index + 1;
		int rarityFactor = rarity == C ? 1 : (rarity == R ? 2 : 4);
		// The animal's slug is its title with the spaces removed, so Golden Hen becomes GoldenHen;
		// each setter call chains on the returned animal.
		AnimalData animal = region.AddAnimal(title.Replace(" ", string.Empty), title, rarity)
			.SetCoins(coins)
			.SetPattern(pattern)
			.SetBaseAwakeTime(0, 5 * n, 0)
			.SetAwakeIncrement(0, n, 0)
			.SetBuildTime(0, 0, 30 * n * rarityFactor)
			.SetSayings(saying, title.ToUpper() + "!");
		// Checks only the first character against upper-case vowels, so Emu and Iguanodon get "an"
		// and Duck gets "a".
		animal.titleArticle = "AEIOU".IndexOf(title[0]) < 0 ? "a" : "an";
		if (rarity == M)
		{
			animal.SetupAnimation("_a", "_b");
		}
	}
}
