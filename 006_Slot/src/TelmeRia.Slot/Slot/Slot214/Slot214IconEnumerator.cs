using System;
using System.Linq;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot214
{
    /// <summary>
    /// The regular slots' icon enumerator: while the inactive icons are filtered out, a spinning reel shows an active
    /// icon in place of an inactive one; the icons a reel stops on are the response's.
    /// </summary>
    internal class Slot214IconEnumerator : DefaultIconEnumerator
    {
        private readonly Random _random = new Random();
        private readonly IInactiveIconsProvider _inactiveIconsProvider;

        public Slot214IconEnumerator(int reelCount, int lineCount, IInactiveIconsProvider inactiveIconsProvider)
            : base(reelCount, lineCount)
        {
            _inactiveIconsProvider = inactiveIconsProvider;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            var iconId = base.GetNext(reelIndex, enumerationIndex);
            var isStopIcon = MappedWinIndex[reelIndex]?.Contains(enumerationIndex) == true;
            if (isStopIcon
                || !_inactiveIconsProvider.IsFilteringActive
                || !_inactiveIconsProvider.InactiveIcons.Contains(iconId)
                || _inactiveIconsProvider.ActiveIcons.Count == 0)
            {
                return iconId;
            }

            return _inactiveIconsProvider.ActiveIcons[_random.Next(_inactiveIconsProvider.ActiveIcons.Count)];
        }
    }
}
