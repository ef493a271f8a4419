/*
 * Feeds win tapes and spun reels (or the transposed fake reels when none are given) through a
 * mystery replacement before the default enumerator stores them. The replacement comes from the
 * Maas spin answer that is current when the reels are set. So the answer must be stored before
 * these setters run for the server's replacements to apply. Otherwise, a random regular icon is
 * used.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot383.Model;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot383.Enumerators
{
    /// <summary>
    /// The scatter reels' enumerator of slot 383: a mystery icon shows as the icon the Maas spin answer replaces it
    /// with (its mystery icon replacements), else as one of the regular icons.
    /// </summary>
    public class Slot383ScatterIconEnumerator : DefaultIconEnumerator
    {
        private readonly IResponseProvider<Slot383MaasSpinModel> _maasSpinResponseProvider;
        private readonly IFakeReelsProvider _fakeReelsProvider;
        private readonly List<int> _regularIconIds;
        private readonly List<int> _mysteryIconIds;

        public Slot383ScatterIconEnumerator(IResponseProvider<Slot383MaasSpinModel> maasSpinResponseProvider,
            IFakeReelsProvider fakeReelsProvider, List<int> regularIconIds, List<int> mysteryIconIds, int reelCount, int lineCount)
            : base(reelCount, lineCount)
        {
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _fakeReelsProvider = fakeReelsProvider;
            _regularIconIds = regularIconIds;
            _mysteryIconIds = mysteryIconIds;
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            base.SetWinTapes(reel, tapes?.Select(ReplaceMystery).ToList());
        }

        public override void SetSpinedReels(List<List<int>> spinedReels)
        {
            var reels = spinedReels ?? _fakeReelsProvider?.GetFakeReels()?.Transpose();
            base.SetSpinedReels(reels?.Select(row => row.Select(ReplaceMystery).ToList()).ToList());
        }

        /// <summary>
        /// Unlike the main reels' enumerator, this method is private and cannot be overridden.
        /// </summary>
        private int ReplaceMystery(int icon)
        {
            if (!_mysteryIconIds.Contains(icon))
            {
                return icon;
            }

            // Only the first entry whose FromIcon matches is used, so every occurrence of that
            // icon maps to the same ToIcon. With the entry 12 to 5, each 12 becomes 5.
            var replacement = _maasSpinResponseProvider.Current?.MysteryIconReplacements?.FirstOrDefault(r => r.FromIcon == icon);
            // A missing answer, a missing list or no matching entry all fall back to a random
            // regular icon, picked anew per icon.
            return replacement != null ? replacement.ToIcon : _regularIconIds.RandomElement();
        }
    }
}
