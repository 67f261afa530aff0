/*
 * Keeps a fixed, ordered list of loading-style tips, hands them out one at a time and stores the
 * position in PlayerPrefs, so the rotation carries on across sessions. The list and the saved
 * index are loaded once by the static constructor. TipData holds a title and message, and
 * MathTipData overrides GetMessage to produce a fresh random sum each time it is asked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TipManager
{
    public static int index = 0;
    public static List<TipData> tipDatas;

    static TipManager()
    {
        // The tips are served in this order, which alternates between game hints and animal facts.
        tipDatas = new List<TipData>();
        string didYouKnow = "Did you know?";
        string animalFact = "Animal Fact";
        tipDatas.Add(new TipData(didYouKnow, "You can turn off\nnotifications in the\nOptions menu."));
        tipDatas.Add(new TipData(animalFact, "Elephants are pretty big."));
        tipDatas.Add(new TipData(didYouKnow, "Tap the animal tabs\nin the rescue game\nto see the animal\npatterns."));
        tipDatas.Add(new TipData(animalFact, "A group of zebras is\ncalled a 'dazzle'."));
        tipDatas.Add(new TipData(didYouKnow, "Turn on Toddler Mode in\nMenu > Options > Advanced\nOptions to disable the\nStore, DiscoBux spending,\nand more."));
        tipDatas.Add(new TipData(animalFact, "The platypus is a\nmonotreme (a mammal\nthat lays eggs)."));
        tipDatas.Add(new TipData(didYouKnow, "Leveling up an animal\nincreases its awake time\nand earning rate."));
        tipDatas.Add(new TipData(animalFact, "Celery isn't considered\nan animal anymore."));
        tipDatas.Add(new TipData(didYouKnow, "Use the map button\nto get around your zoo\nquickly."));
        tipDatas.Add(new TipData(animalFact, "Sheep and goats are not\nthe same thing."));
        tipDatas.Add(new TipData(didYouKnow, "Throw disco parties to\nkeep your animals awake\nand happy!"));
        tipDatas.Add(new TipData(animalFact, "Lions can reach speeds\nof 80 km/h in short\nbursts."));
        // This entry stores no message text, and its text is generated whenever GetMessage is
        // called.
        tipDatas.Add(new MathTipData(didYouKnow));
        tipDatas.Add(new TipData(didYouKnow, "Learn the animal patterns\nto become an expert\nrescuer!"));
        tipDatas.Add(new TipData(animalFact, "Sasquatch is probably\nnot real."));
        tipDatas.Add(new TipData(didYouKnow, "Switch aircraft in the\nhangar to rescue from\ndifferent regions."));
        tipDatas.Add(new TipData(animalFact, "Penguins don't really\nwear tuxedos."));
        tipDatas.Add(new TipData(animalFact, "A group of rhinos\nis called a 'crash'."));
        tipDatas.Add(new TipData(didYouKnow, "You are reading this\ntext right now."));
        tipDatas.Add(new TipData(didYouKnow, "A 1-minute disco is a\ngreat way to wake up\nall of your animals\nat once!"));

        if(PlayerPrefs.HasKey("TipIndex"))
        {
            index = PlayerPrefs.GetInt("TipIndex");
            // The saved index is reduced modulo the current tip count, so a value saved when the
            // list was longer still points into the list.
            index = RXMath.Mod(index, tipDatas.Count);
        }
    }

    public static TipData GetNextTip()
    {
        // The tip at the current index is returned and the index moves on, wrapping around. With
        // 20 tips, index 19 returns the last tip and the saved index becomes 0.
        var tip = tipDatas[index];
        index = RXMath.Mod(index + 1, tipDatas.Count);
        // The new index is saved right away, so the next session starts at the following tip even
        // if this one ends unexpectedly.
        PlayerPrefs.SetInt("TipIndex", index);
        PlayerPrefs.Save();
        return tip;
    }
}

public class TipData
{
    public string title;
    public string message;

    public TipData(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    /// <summary>
    /// Callers should read the text through this method rather than the field, because subclasses
    /// can compute it.
    /// </summary>
    public virtual string GetMessage()
    {
        return message;
    }
}

public class MathTipData : TipData
{

    public MathTipData(string title) : base(title, string.Empty)
    {
    }

    public override string GetMessage()
    {
        // Each call draws new numbers, so the same tip shows a different sum each time it is read.
        var n1 = RXRandom.Range(1,1000);
        var n2 = RXRandom.Range(1,1000);
        var sum = n1 + n2;
        return n1 + " + " + n2 + " = " + sum;
    }
}
