/*
 * Picks a key at random, with probability proportional to its integer weight. From stores the
 * given dictionary itself, so later edits to it change later picks.
 */
using System;
using System.Collections.Generic;

public static class WeightedRandomizer
{
    public static WeightedRandomizer<R> From<R>(Dictionary<R, int> spawnRate)
    {
        return new WeightedRandomizer<R>(spawnRate);
    }
}


public class WeightedRandomizer<T>
{
    private Dictionary<T, int> _weights;
    private static Random _random = new Random();

    public WeightedRandomizer(Dictionary<T, int> weights)
    {
        _weights = weights;
    }

    public T TakeOne()
    {
        var weights = Sort(_weights);
        var totalNumSpawns = 0;
        foreach (var weight in _weights)
        {
            totalNumSpawns += weight.Value;
        }
        // Example: weights A=1 and B=3 sort to A, B. A chance of 0 picks A; a chance of 1..3 drops
        // to 0..2 after subtracting 1 and picks B, so B wins three times in four.
        var chance = _random.Next(0, totalNumSpawns);
        // This default applies when no bucket matches, as when all weights are zero. An empty
        // dictionary has no last entry and throws here.
        var result = weights[weights.Count-1].Key;

        foreach (var pair in weights)
        {
            if (chance < pair.Value)
            {
                result = pair.Key;
                break;
            }
            chance -= pair.Value;
        }
        return result;
    }

    private List<KeyValuePair<T, int>> Sort(Dictionary<T, int> weights)
    {
        var ret= new List<KeyValuePair<T, int>>(weights);
        ret.Sort((firstPair, nextPair) =>
        {
            return firstPair.Value.CompareTo(nextPair.Value);
        }
        );
        return ret;
    }
}
