/*
 * Holds one animal's configuration, set up through chained setters that each return the same
 * instance, and answers questions that depend on global game state. Titles are masked until
 * Core.zooData reports a pen for the animal. Freed counts live in Core.statsData under a key built
 * from the slug. Free records one more freed animal and logs an analytics event when the trophy
 * tier changes. Freedom coins come from the region's explore cost scaled by rarity.
 */
using System;
using UnityEngine;

public class AnimalData
{
    public RegionData region;

    public int allIndex;

    public string slug;

    public string title;
    public string titlePlural;
    public string titleShort;
    public string titleArticle = "a";

    public FAtlasElement smallElement;
    public FAtlasElement smallSleepElement;
    /// <summary>
    /// Filled by SetupAnimation with elements named after smallElement.
    /// </summary>
    public FAtlasElement[] animationFrames;

    public FAtlasElement bigElement;
    public FAtlasElement bigSleepElement;

    public double coinsPerMinute;
    public long baseAwakeTicks;
    public long awakeIncrementTicks;
    public long buildTicks;

    public AnimalRarity rarity;

    public TokenPattern tokenPattern;

    public HopperConfig hopperConfig = new HopperConfig();

    public RXStockpile<string> sayings;

    public RXStockpile<string> visitorSayings;

    public AnimalData()
    {
    }

    public AnimalData SetCoins(double coinsPerMinute)
    {
        this.coinsPerMinute = coinsPerMinute;

        return this;
    }

    public AnimalData SetVisitorStrings(params string[] visitorSayings)
    {
        this.visitorSayings = RXStockpile<string>.CreateEqual(visitorSayings);

        return this;
    }

    public AnimalData SetSayings(params string[] sayings)
    {
        this.sayings = RXStockpile<string>.CreateEqual(sayings);

        return this;
    }

    public AnimalData SetPattern(string patternString)
    {
        this.tokenPattern = new TokenPattern(patternString);
        return this;
    }

    /// <summary>
    /// TimeSpan tick constants are long, so each product is computed in long; 1h 30m 0s gives
    /// 36,000,000,000 + 18,000,000,000 = 54,000,000,000 ticks. Inputs are not range-checked, so
    /// negative parts reduce the total.
    /// </summary>
    public AnimalData SetBaseAwakeTime(int hours, int minutes, int seconds)
    {
        this.baseAwakeTicks = (hours * TimeSpan.TicksPerHour) + (minutes * TimeSpan.TicksPerMinute) + (seconds * TimeSpan.TicksPerSecond);
        return this;
    }

    public AnimalData SetAwakeIncrement(int hours, int minutes, int seconds)
    {
        this.awakeIncrementTicks = (hours * TimeSpan.TicksPerHour) + (minutes * TimeSpan.TicksPerMinute) + (seconds * TimeSpan.TicksPerSecond);
        return this;
    }

    public AnimalData SetBuildTime(int hours, int minutes, int seconds)
    {
        this.buildTicks = (hours * TimeSpan.TicksPerHour) + (minutes * TimeSpan.TicksPerMinute) + (seconds * TimeSpan.TicksPerSecond);
        return this;
    }

    /// <summary>
    /// AnimalPedia.Setup calls this once for each animal in allAnimals.
    /// </summary>
    public void Setup()
    {
    }

    /// <summary>
    /// smallElement must be assigned before this call, because each frame name is its name followed
    /// by a suffix, for example the small name plus "_a".
    /// </summary>
    public void SetupAnimation(params string[] frameSuffixes)
    {
        this.animationFrames = new FAtlasElement[frameSuffixes.Length];
        for (int i = 0; i < frameSuffixes.Length; i++)
        {
            this.animationFrames[i] = Futile.atlasManager.GetElementWithName(this.smallElement.name + frameSuffixes[i]);
        }
    }

    public bool IsMystery()
    {
        return (Core.zooData.GetPenForAnimal(this) == null);
    }

    /// <summary>
    /// Masking keeps the title's length, so "Koala" shows as "?????" while the animal has no pen.
    /// </summary>
    public string GetAnimalTitle()
    {
        return (IsMystery()) ? new string('?', this.title.Length) : this.title;
    }

    public string GetAnimalTitlePlural()
    {
        return (IsMystery()) ? new string('?', this.titlePlural.Length) : this.titlePlural;
    }

    public string GetAnimalTitleShort()
    {
        return (IsMystery()) ? new string('?', this.titleShort.Length) : this.titleShort;
    }

    public int GetFreedCount()
    {
        return Core.statsData.GetStat("freeAni_" + this.slug);
    }

    public void Free()
    {
        // The tier is read before the stat changes so it can be compared with the tier afterwards.
        int freedBefore = GetFreedCount();
        TrophyType trophyTypeBefore = TrophyType.GetTrophyTypeForFreedCount(freedBefore);
        Core.playerData.IncreaseXP(3);
        Core.statsData.ModifyStat("freeAni_" + this.slug, 1);
        Core.gardener.HandleAnimalChange(this);

        int freedAfter = GetFreedCount();
        TrophyType trophyTypeAfter = TrophyType.GetTrophyTypeForFreedCount(freedAfter);

        // The event fires only when this single increment moves the count into a different trophy
        // tier.
        if (Config.FLURRY_ENABLED && trophyTypeBefore != trophyTypeAfter)
        {
            FlurryPlugin.instance.LogEvent("GardenTrophy", "Trophy", trophyTypeAfter.name + "_" + this.titleShort);
        }
    }

    public int GetFreedomCoins()
    {
        float exploreCost = region.GetExploreCost();
        // Rarity is matched by reference to the three static instances, so any other AnimalRarity
        // keeps the 10% default.
        float percentToAward = .1f;
        if (this.rarity == AnimalRarity.Common)
        {
            percentToAward = .15f;
        }
        else if (this.rarity == AnimalRarity.Rare)
        {
            percentToAward = .2f;
        }
        else if (this.rarity == AnimalRarity.Mythical)
        {
            percentToAward = .25f;
        }
        float awardAmount = exploreCost * percentToAward;
        float roundToMultiple = 100f;
        // Rounds up to the next multiple of 100: a cost of 1234 with Common gives 185.1,
        // ceil(1.851) = 2, so 200 coins; a zero cost gives 0.
        return (int)(Mathf.Ceil(awardAmount / roundToMultiple) * roundToMultiple);
    }
}

public class AnimalRarity
{
    public static AnimalRarity Common = new AnimalRarity("Common", 1100, 0xA3FEA0);
    public static AnimalRarity Rare = new AnimalRarity("Rare", 250, 0xA0D3FF);
    public static AnimalRarity Mythical = new AnimalRarity("Mythical", 75, 0xFFBEF8);
    public string name;
    public float weight;
    public Color lightColor;

    public AnimalRarity(string name, float weight, uint lightHexColor)
    {
        this.name = name;
        this.weight = weight;
        // Converts the packed hex RGB value into a Unity Color once, at construction.
        this.lightColor = RXUtils.GetColorFromHex(lightHexColor);
    }
}
