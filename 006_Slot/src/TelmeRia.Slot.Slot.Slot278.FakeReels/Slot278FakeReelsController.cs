/*
 * Loads fake reel strips from the provider into one engine's icon enumerator each time
 * UpdateFakeReels is called. The engine is picked by the configured regular engine index, and the
 * reels are fetched again on every call.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot278.Configuration;

namespace TelmeRia.Slot.Slot.Slot278.FakeReels
{
    public class Slot278FakeReelsController : IFakeReelsController
    {
        private readonly IFakeReelsProvider _fakeReelsProvider;
        private readonly ISlot278Config _config;
        private readonly IMultiEngineIconEnumerators _iconEnumerators;

        public Slot278FakeReelsController(IFakeReelsProvider fakeReelsProvider, ISlot278Config config,
            IMultiEngineIconEnumerators iconEnumerators)
        {
            _fakeReelsProvider = fakeReelsProvider;
            _config = config;
            _iconEnumerators = iconEnumerators;
        }

        public void UpdateFakeReels()
        {
            // Only the enumerator at RegularEngineIndex receives the reels. The index must be
            // valid for IconEnumerators, and no other engine's enumerator is changed.
            _iconEnumerators.IconEnumerators[_config.RegularEngineIndex]
                .SetSpinedReels(_fakeReelsProvider.GetFakeReels());
        }
    }
}
