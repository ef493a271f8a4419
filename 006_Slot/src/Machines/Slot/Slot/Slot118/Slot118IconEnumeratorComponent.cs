/*
 * Gives each reel a random-icon function that draws from a per-reel index range in
 * Slot118Constants.InitialFakeReelIconIndexes.
 */
using TelmeRia.Core;
using TelmeRia.Slot.MultiEngine;
using System;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            return i =>
            {
                // The range is chosen by the reel index captured from GetIconsRandomFunc; the
                // lambda's own argument i is ignored.
                var (min, max) = Slot118Constants.InitialFakeReelIconIndexes[index];

                return Random.Next(min, max);
            };
        }
    }
}
