/*
 * Replaces every mystery-symbol id in the wrapped provider's fake reels with a single substitute
 * chosen per reel. The grid is edited in place and then returned, which relies on the wrapped
 * provider handing out lists that the caller may change.
 */
using TelmeRia.Slot.Slot.Slot311.Config.FakeReels;
using TelmeRia.Shared.Slot.FakeReels;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels
{
    public class Slot311MysteryIconFakeReelsProviderDecorator : IFakeReelsProvider
    {
        private readonly IFakeReelsProvider _decoreeProvider;
        private readonly ISlot311MysteryIconProvider _mysteryIconProvider;
        private readonly Slot311FakeReelsConfig _fakeReelsConfig;

        public Slot311MysteryIconFakeReelsProviderDecorator(IFakeReelsProvider decoreeProvider,
            ISlot311MysteryIconProvider mysteryIconProvider,
            Slot311FakeReelsConfig fakeReelsConfig)
        {
            _decoreeProvider = decoreeProvider;
            _mysteryIconProvider = mysteryIconProvider;
            _fakeReelsConfig = fakeReelsConfig;
        }

        public List<List<int>> GetFakeReels()
        {
            var reels = _decoreeProvider.GetFakeReels();
            // Example: with reels[2] = [4, 13, 7, 13], MysteryIconId 13 and GetIconForReel(2)
            // returning 5, the strip becomes [4, 5, 7, 5]. The outer list index is passed as the
            // reel id, so the grid's layout must match reel order.
            for (var reelId = 0; reelId < reels.Count; reelId++)
            {
                // The icon is fetched once per reel, before the scan, so a random fallback pick is
                // shared by all of that reel's mystery positions instead of being drawn per cell.
                var mysteryIcon = _mysteryIconProvider.GetIconForReel(reelId);
                for (var i = 0; i < reels[reelId].Count; i++)
                {
                    if(reels[reelId][i] == _fakeReelsConfig.MysteryIconId)
                        reels[reelId][i] = mysteryIcon;
                }
            }
            
            return reels;
        }
    }
}
