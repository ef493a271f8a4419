/*
 * Fetches one set of fake reels and gives it to every reel engine the slot has. The provider is
 * asked once per call. The same list object goes to each icon enumerator in the order they are
 * listed.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Shared.Slot.FakeReels
{
    /// <summary>
    /// Puts the fake reels of the slot's provider on the spinning reels of every reel engine.
    /// </summary>
    public class MultiEngineFakeReelsController : IFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IFakeReelsProvider _fakeReelsProvider;

        public MultiEngineFakeReelsController(IMultiEngineIconEnumerators iconEnumerators,
            IFakeReelsProvider fakeReelsProvider)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
        }

        public void UpdateFakeReels()
        {
            // Read once, outside the loop, so every engine spins the same fake reels. A provider
            // that draws at random, such as the mystery icon decorator, is called only once.
            var fakeReels = _fakeReelsProvider.GetFakeReels();
            foreach (var iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                iconEnumerator.SetSpinedReels(fakeReels);
            }
        }
    }
}
