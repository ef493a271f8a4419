/*
 * Wraps another fake-reels provider and passes its list of lists through the Transpose extension
 * before returning it, so the layout change sits in one decorator instead of in each provider.
 */
using TelmeRia.Shared.Slot.FakeReels;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot311.FakeReels
{
    public class Slot311FakeReelsProviderTransposeDecorator : IFakeReelsProvider
    {
        private readonly IFakeReelsProvider _fakeReelsProvider;

        public Slot311FakeReelsProviderTransposeDecorator(IFakeReelsProvider fakeReelsProvider)
        {
            _fakeReelsProvider = fakeReelsProvider;
        }
        
        public List<List<int>> GetFakeReels()
        {
            return _fakeReelsProvider.GetFakeReels().Transpose();
        }
    }
}
