/*
 * Icon enumerator for the fake reels that passes each base icon through replacement rules. The
 * white pearl rules apply on every call. The black pearl rules apply only while IsBlackPearlActive
 * is false, a flag that is set from outside this class.
 */
using TelmeRia.Slot.Slot.Slot252.DataProviders.FakeReels;
using TelmeRia.Slot.SlotCommon.Slot252;
using Monosyne.Ext.Utils;
using ReelsEngine;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot252.IconEnumerator
{
    internal class Slot252IconEnumerator : DefaultIconEnumerator
    {
        private readonly ISlot252FakeReelsDataProvider _dataProvider;

        public bool IsBlackPearlActive { get; set; }

        public Slot252IconEnumerator(Slot252Config slotConfig, ISlot252FakeReelsDataProvider dataProvider)
            : base(slotConfig.Regular.ReelCount, slotConfig.Regular.LineCount)
        {
            _dataProvider = dataProvider;
        }

        public override int GetNext(int reelIndex, uint enumerationIndex)
        {
            // The white pass runs first, so an icon it produces can itself be replaced again by
            // the black pass.
            var icon = base.GetNext(reelIndex, enumerationIndex);

            icon = TryReplaceIconByRules(icon, _dataProvider.FakeReelsWhitePearlReplaceRules);

            if (!IsBlackPearlActive)
            {
                icon = TryReplaceIconByRules(icon, _dataProvider.FakeReelsBlackPearlReplaceRules);
            }

            return icon;
        }

        /// <summary>
        /// Returns a random replacement listed for the icon, or the icon unchanged when it has no
        /// rule.
        /// </summary>
        private int TryReplaceIconByRules(int icon, IReadOnlyDictionary<int, IList<int>> rules)
        {
            return rules.TryGetValue(icon, out var replaceIcons) ? replaceIcons.RandomElement() : icon;
        }
    }
}
