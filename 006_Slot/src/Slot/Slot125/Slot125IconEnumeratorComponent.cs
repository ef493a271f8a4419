/*
 * Picks filler symbols for spinning reels uniformly at random: engine index 0 draws from the
 * regular-spin fake icons, and any other index from the free-spin fake icons.
 */
using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot125.Config;

namespace TelmeRia.Slot.Slot.Slot125
{
    internal class Slot125IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly Slot125Config _slotConfig;

        public Slot125IconEnumeratorComponent(Slot125Config slotConfig)
        {
            _slotConfig = slotConfig;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            return i =>
            {
                // The array is chosen on each call; the argument i is not read.
                var icons = index == 0
                    ? _slotConfig.RegularSpinFakeIcons
                    : _slotConfig.FreeSpinsFakeIcons;

                // The upper bound of Random.Next is exclusive, so every array entry can be drawn.
                return icons[Random.Next(0, icons.Length)];
            };
        }
    }
}
