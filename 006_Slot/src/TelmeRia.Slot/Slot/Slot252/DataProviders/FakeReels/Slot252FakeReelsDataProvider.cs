using System.Collections.Generic;
using TelmeRia.Slot.SlotCommon.Slot252;

namespace TelmeRia.Slot.Slot.Slot252.DataProviders.FakeReels
{
    /// <summary>
    /// The fake reels rules of slot 252, as its config's regular game names them.
    /// </summary>
    internal class Slot252FakeReelsDataProvider : ISlot252FakeReelsDataProvider
    {
        public IReadOnlyDictionary<int, IList<int>> FakeReelsWhitePearlReplaceRules { get; }

        public IReadOnlyDictionary<int, IList<int>> FakeReelsBlackPearlReplaceRules { get; }

        public Slot252FakeReelsDataProvider(Slot252Config slotConfig)
        {
            FakeReelsWhitePearlReplaceRules = slotConfig.Regular.FakeReelsWhitePearlReplaceRules;
            FakeReelsBlackPearlReplaceRules = slotConfig.Regular.FakeReelsBlackPearlReplaceRules;
        }
    }
}
