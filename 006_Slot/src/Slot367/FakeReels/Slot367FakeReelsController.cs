/*
 * Loads fake reel strips into each engine's icon enumerator. UpdateFakeReels asks the provider
 * once per enumerator and transposes the strips only for index 0, the single engine of game mode 0
 * in the switcher config, so every other engine receives them untransposed.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;

namespace TelmeRia.Slot.Slot.Slot367.FakeReels
{
    public class Slot367FakeReelsController : IFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IFakeReelsProvider _fakeReelsProvider;

        public Slot367FakeReelsController(IMultiEngineIconEnumerators iconEnumerators, IFakeReelsProvider fakeReelsProvider)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
        }

        public void UpdateFakeReels()
        {
            for (var i = 0; i < _iconEnumerators.IconEnumerators.Count; i++)
                _iconEnumerators.IconEnumerators[i]
                    .SetSpinedReels(i == 0 ? _fakeReelsProvider.GetFakeReels().Transpose() : _fakeReelsProvider.GetFakeReels());
        }
    }
}
