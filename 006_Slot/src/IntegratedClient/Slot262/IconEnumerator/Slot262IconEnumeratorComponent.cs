/*
 * Supplies the multi-engine icon enumerator component with random icons taken from the random
 * reels provider, keyed by index.
 */
using System;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot262.StickyIcons.RandomReels;

namespace TelmeRia.Slot.Slot.Slot262.IconEnumerator
{
    internal class Slot262IconEnumeratorComponent : MultiEngineIconEnumeratorComponent
    {
        private readonly ISlot262RandomReelsProvider _randomReelsProvider;

        public Slot262IconEnumeratorComponent(ISlot262RandomReelsProvider randomReelsProvider)
        {
            _randomReelsProvider = randomReelsProvider;
        }

        protected override Func<int, int> GetIconsRandomFunc(int index)
        {
            // The lambda ignores its argument i and captures index, so every call asks the
            // provider with the same index.
            return i => _randomReelsProvider.GetRandomIcon(index);
        }
    }
}
