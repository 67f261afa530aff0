using UnityEngine;

/// <summary>
/// Animal level data.
/// </summary>
public class AniLevel
{
    /// <summary>
    /// Sized for exactly six levels; each constructor stores itself at its index, so a seventh
    /// level needs a bigger array. This line must stay above the Level fields so the array exists
    /// when they register.
    /// </summary>
    public static AniLevel[] allLevels = new AniLevel[6];
    public static AniLevel Level1 = new AniLevel(0, "Level 1", "1", RXUtils.GetColorFromHex(0xF73E01));
    public static AniLevel Level2 = new AniLevel(1, "Level 2", "2", RXUtils.GetColorFromHex(0xFFBE00));
    public static AniLevel Level3 = new AniLevel(2, "Level 3", "3", RXUtils.GetColorFromHex(0x7DF901)); // green
    public static AniLevel Level4 = new AniLevel(3, "Level 4", "4", RXUtils.GetColorFromHex(0x02F9F4)); // turqoise
    public static AniLevel Level5 = new AniLevel(4, "Level 5", "5", RXUtils.GetColorFromHex(0xCC66FF));
    public static AniLevel Level6 = new AniLevel(5, "Level MAX", "MAX", RXUtils.GetColorFromHex(0xFF55D1));

    /// <summary>
    /// How many animals does a player need to earn to have reached this AniLevel?
    //  We generate this number using index*5
    /// </summary>
    public int goalCount;
    /// <summary>
    /// This level's number 0..x
    /// </summary>
    public int index;
    /// <summary>
    /// Colors for gold things at specific levels.
    /// Used for animal level menu dividers, for example.
    /// </summary>
    public Color color;
    /// <summary>
    /// A pretty up full title for this level like "LEVEL 1" or "MAX LEVEL"
    /// </summary>
    public string fullTitle;
    /// <summary>
    /// A short title for this level like "1" or "MAX"
    /// </summary>
    public string shortTitle;
    /// <summary>
    /// The title for this level like "Level 1" or "Level MAX"
    /// </summary>
    public string title;

    public AniLevel(int index, string title, string shortTitle, Color color)
    {
        this.index = index;
        this.title = title;
        this.shortTitle = shortTitle;
        this.color = color;
        // Goals run 0, 5, 10, 15, 20, 25 for indexes 0 to 5.
        this.goalCount = index * 5;
        allLevels[index] = this;
        // Only the last slot gets the title reversed, e.g. "MAX LEVEL"; the rest read "LEVEL 3".
        this.fullTitle = ( index == allLevels.Length - 1 ) ? shortTitle+ " LEVEL" : "LEVEL " + shortTitle;
    }

    /// <summary>
    /// Checks thresholds in ascending order, so 0 to 4 pens gives Level1, 12 gives Level3, and 25
    /// or more gives Level6. Negative counts fall into Level1.
    /// </summary>
    public static AniLevel GetLevelForPenCount(int penCount)
    {
        if (penCount < Level2.goalCount)
        {
            return Level1;
        }
        if (penCount < Level3.goalCount)
        {
            return Level2;
        }
        if (penCount < Level4.goalCount)
        {
            return Level3;
        }
        if (penCount < Level5.goalCount)
        {
            return Level4;
        }
        if (penCount < Level6.goalCount)
        {
            return Level5;
        }
        return Level6;
    }
}
