/*
 * Wraps another fake reels provider. It takes that provider's reels and passes them to a mystery
 * icon replacer before handing them on. The replacer's changes are expected to be made on the list
 * itself.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.FakeReels.MysteryIcon.Replacer;

namespace TelmeRia.Shared.Slot.FakeReels.MysteryIcon
{
    /// <summary>The decorated provider's fake reels with their mystery icons replaced (by the replacer).</summary>
    public class MysteryIconFakeReelsProviderDecorator : IFakeReelsProvider
    {
        private readonly IFakeReelsProvider _decoreeProvider;
        private readonly IMysteryIconReplacer _replacer;

        public MysteryIconFakeReelsProviderDecorator(IFakeReelsProvider decoreeProvider, IMysteryIconReplacer replacer)
        {
            _decoreeProvider = decoreeProvider;
            _replacer = replacer;
        }

        public List<List<int>> GetFakeReels()
        {
            var reels = _decoreeProvider.GetFakeReels();
            // Update returns nothing, so the list that comes back is the decorated provider's own
            // list, changed in place.
            _replacer.Update(reels);
            return reels;
        }
    }
}
