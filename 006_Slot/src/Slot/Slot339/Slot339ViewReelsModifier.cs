/*
 * Replaces every non-regular icon id in a view reels grid, in place, with a random regular id, and
 * leaves regular ids untouched.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;

namespace TelmeRia.Slot.Slot.Slot339
{
    public class Slot339ViewReelsModifier : IViewReelsModifier
    {
        private readonly Slot339IconsConfig _icons;
        private readonly Random _random = new Random();

        public Slot339ViewReelsModifier(Slot339IconsConfig icons)
        {
            _icons = icons;
        }

        public void Modify(List<List<int>> viewReels)
        {
            viewReels.For((reels, reel, line) =>
            {
                if (!_icons.RegularIconIds.Contains(reels[reel][line]))
                {
                    // The upper bound of Random.Next is exclusive, so 4 regular ids give an index
                    // from 0 to 3; one Random instance serves every call on this modifier.
                    reels[reel][line] = _icons.RegularIconIds[_random.Next(0, _icons.RegularIconIds.Count)];
                }
            });
        }
    }
}
