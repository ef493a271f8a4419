/*
 * Goes through every cell of the fake reels and replaces any icon that has an entry in the mystery
 * config. Each cell gets its own weighted draw. The config is read once per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Data;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Replacer
{
    /// <summary>Replaces each mystery icon of the fake reels by an icon of its own weighted draw (one draw per cell).</summary>
    public class MysteryIconOneByOneReplacer : IMysteryIconReplacer
    {
        private readonly IMysteryIconConfigProvider _configProvider;

        private readonly Random _rnd = new Random();

        public MysteryIconOneByOneReplacer(IMysteryIconConfigProvider configProvider)
        {
            _configProvider = configProvider;
        }

        public void Update(List<List<int>> fakeReels)
        {
            var config = _configProvider.GetConfig();
            foreach (var reel in fakeReels)
            {
                for (var line = 0; line < reel.Count; line++)
                {
                    // Icons without a config entry, or whose entry has no weights, are left as
                    // they are.
                    if (config.TryGetValue(reel[line], out var weights) && weights.Entries.Count > 0)
                    {
                        var choice = _rnd.Next(weights.WeightedSum);
                        // Subtracts each weight in turn until the draw goes below zero. With
                        // weights 3 and 1, draws 0 to 2 pick the first entry and 3 picks the
                        // second. The first entry is used if no weight is reached.
                        reel[line] = (weights.Entries.FirstOrDefault(entry => (choice -= entry.Weight) < 0) ?? weights.Entries[0]).IconId;
                    }
                }
            }
        }
    }
}
