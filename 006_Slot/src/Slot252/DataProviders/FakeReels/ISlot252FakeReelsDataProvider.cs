using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot252.DataProviders.FakeReels
{
    /// <summary>
    /// The fake reels rules of slot 252: which icons (by icon id) a fake reels icon may be replaced with while the
    /// white pearl, and while the black pearl, is in play.
    /// </summary>
    public interface ISlot252FakeReelsDataProvider
    {
        IReadOnlyDictionary<int, IList<int>> FakeReelsWhitePearlReplaceRules { get; }

        IReadOnlyDictionary<int, IList<int>> FakeReelsBlackPearlReplaceRules { get; }
    }
}
