/*
 * Replaces mystery icons on the fake reels in place: each Update draws one weighted replacement
 * per configured icon and writes it into every cell that holds that icon.
 */
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Data;
using TelmeRia.Slot;
using Monosyne.Ext.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Replacer
{
    public class MysteryIconSingleIconReplacer : IMysteryIconReplacer
    {
        private readonly IMysteryIconConfigProvider _configProvider;

        private readonly Random _rnd = new Random();

        public MysteryIconSingleIconReplacer(IMysteryIconConfigProvider configProvider)
        {
            _configProvider = configProvider;
        }

        public void Update(List<List<int>> fakeReels)
        {
            var config = _configProvider.GetConfig();
            var mappedReplacementPerIcon = config.Keys.Select(key => new { Key = key, Value = GetReplacementIcon(config, key) })
                                                      .ToDictionary(x => x.Key, x => x.Value);

            fakeReels.For((reels, reel, line) =>
            {
                var icon = reels[reel][line];

                // Each cell is read only once, so a replacement is never replaced again.
                if (mappedReplacementPerIcon.ContainsKey(icon))
                {
                    reels[reel][line] = mappedReplacementPerIcon[icon];
                }
            });
        }

        private int GetReplacementIcon(Dictionary<int, MysteryWeights> config, int originalIcon)
        {
            var mysteryItem = config[originalIcon];

            var choice = _rnd.Next(mysteryItem.WeightedSum);
            // Weights are subtracted until choice goes negative. With weights 3 and 1 the sum is
            // 4: choice 2 gives 2-3 = -1 and picks the first entry, while choice 3 gives 0, then
            // -1, and picks the second.
            var entry = mysteryItem.Entries.FirstOrDefault(i => (choice -= i.Weight) < 0);
            if (entry != null)
            {
                return entry.IconId;
            }

            // Reached when no entry turns choice negative. With all weights zero, Next(0) gives 0,
            // so the entry is picked at RandomIndex instead.
            return mysteryItem.Entries.ElementAt(mysteryItem.Entries.RandomIndex()).IconId;
        }
    }
}
