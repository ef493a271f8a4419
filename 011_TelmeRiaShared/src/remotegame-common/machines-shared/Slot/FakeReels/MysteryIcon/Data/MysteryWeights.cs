/*
 * Groups weighted entries and sums their weights once at construction; later changes to the list
 * or the weights leave WeightedSum unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Data
{
    public class MysteryWeights
    {
        public readonly int WeightedSum;

        public readonly List<MysteryWeightedEntry> Entries;

        public MysteryWeights(List<MysteryWeightedEntry> entries)
        {
            Entries = entries;
            WeightedSum = Entries.Sum(entry => entry.Weight);
        }
    }
}
