/*
 * Splits a total value into coin values taken from a denomination table, which the scan expects in
 * ascending order. Each step picks the largest denomination not above the value still owed divided
 * by the coins still left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DenomMaker
{
    public static List<int> GetDenoms(int[] denoms, int totalValue, int numCoins)
    {
        var result = new List<int>(numCoins + 10);

        if (totalValue <= 0)
        {
            return result;
        }

        // The coin count is clamped to between 1 and totalValue.
        numCoins = Math.Max(1, Math.Min(totalValue, numCoins));

        int valueRemaining = totalValue;
        int coinsRemaining = numCoins;
        int denomCount = denoms.Length;


        while (coinsRemaining > 0 && valueRemaining > 0)
        {
            int targetDenomSize = valueRemaining / coinsRemaining;

            int denom = -1;
            for (int i = 0; i < denomCount; ++i)
            {
                if (denoms[i] > targetDenomSize)
                {
                    denom = denoms[i - 1];
                    break;
                }
            }
            if (denom == -1)
            {
                denom = denoms[denomCount-1];
            }

            result.Add(denom);

            valueRemaining -= denom;
            coinsRemaining--;

            // The loop runs past the requested count until the value is spent. For example, denoms
            // {1,5,10}, total 23 and 3 coins give 5, 5, 10, then 1, 1, 1.
            if (coinsRemaining == 0 && valueRemaining > 0)
            {
                coinsRemaining++;
            }
        }

        return result;
    }
}
