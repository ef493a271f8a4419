/*
 * Sends every icon list through ReplaceMystery before the default enumerator stores it, so the
 * base never receives a mystery id. When no spun reels are given, the fake reels are used,
 * transposed. Each mystery icon is replaced by its own random pick, so two mystery icons on one
 * reel can become different regular icons.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot383.Enumerators
{
    /// <summary>
    /// Slot 383's reels: they spin over the fake reels, and no mystery icon shows where the reels stop or spin
    /// (a mystery icon shows as one of the regular icons).
    /// </summary>
    public class Slot383IconEnumerator : DefaultIconEnumerator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFakeReelsProvider _fakeReelsProvider;
        protected readonly List<int> RegularIconIds;
        protected readonly List<int> MysteryIconIds;

        public Slot383IconEnumerator(IResponseProvider<SpinResponse> responseProvider, IFakeReelsProvider fakeReelsProvider,
            List<int> regularIconIds, List<int> mysteryIconIds, int reelCount, int lineCount)
            : base(reelCount, lineCount)
        {
            _responseProvider = responseProvider;
            _fakeReelsProvider = fakeReelsProvider;
            RegularIconIds = regularIconIds;
            MysteryIconIds = mysteryIconIds;
        }

        public override void SetWinTapes(int reel, IEnumerable<int> tapes)
        {
            // A null tape list stays null and reaches the base unchanged; otherwise a new list is
            // built and the caller's sequence is not changed.
            base.SetWinTapes(reel, tapes?.Select(ReplaceMystery).ToList());
        }

        public override void SetSpinedReels(List<List<int>> spinedReels)
        {
            // Fake reels are used only when spinedReels is null, and are transposed first. If both
            // sources are null, null is passed on to the base.
            var reels = spinedReels ?? _fakeReelsProvider?.GetFakeReels()?.Transpose();
            base.SetSpinedReels(reels?.Select(row => row.Select(ReplaceMystery).ToList()).ToList());
        }

        protected virtual int ReplaceMystery(int icon)
        {
            // A new random regular icon is picked on every call, so the same mystery position can
            // show a different icon each time it is enumerated. Subclasses can override this.
            return MysteryIconIds.Contains(icon) ? RegularIconIds.RandomElement() : icon;
        }
    }
}
