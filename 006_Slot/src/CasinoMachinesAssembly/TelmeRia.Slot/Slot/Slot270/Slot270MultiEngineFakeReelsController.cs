/*
 * Adds a manual path to the multi-engine fake reels controller: ManualUpdateFakeReels loads the
 * configured fake free-spin strips for a given id into every icon enumerator. It keeps its own
 * typed references because the manual lookup is on Slot270FakeReelsProvider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot270
{
    public class Slot270MultiEngineFakeReelsController : MultiEngineFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly Slot270FakeReelsProvider _fakeReelsProvider;

        public Slot270MultiEngineFakeReelsController(IMultiEngineIconEnumerators iconEnumerators, Slot270FakeReelsProvider fakeReelsProvider) : base(iconEnumerators, fakeReelsProvider)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
        }

        public void ManualUpdateFakeReels(int id)
        {
            foreach (var iconEnumeratorBase in _iconEnumerators.IconEnumerators)
            {
                // The provider is asked once per enumerator with the same id, so every engine gets
                // the same strips.
                iconEnumeratorBase.SetSpinedReels(_fakeReelsProvider.GetManualFakeReels(id));
            }
        }
    }
}
