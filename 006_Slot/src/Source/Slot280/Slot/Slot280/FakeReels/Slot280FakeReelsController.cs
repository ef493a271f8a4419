/*
 * Points an engine's spinning reels at either the plain or the icon-replaced fake reels. It looks
 * up the engine's icon enumerator by index and passes in the reel set the provider built for that
 * same engine index.
 */
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot280.FakeReels
{
    internal class Slot280FakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly Slot280FakeReelsProvider _fakeReelsProvider;

        public Slot280FakeReelsController(
            IMultiEngineIconEnumerators iconEnumerators,
            Slot280FakeReelsProvider fakeReelsProvider)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
        }

        /// <summary>
        /// The provider throws if it has no entry for engineIndex, which is the case before the
        /// init-game state has been entered.
        /// </summary>
        public void SetRegularFakeReels(int engineIndex)
        {
            _iconEnumerators.IconEnumerators[engineIndex].SetSpinedReels(
                _fakeReelsProvider.GetRegularFakeReels(engineIndex)
            );
        }

        /// <summary>
        /// Smart reels are copies of the regular ones in which the slot's From icon has been
        /// swapped for its To icon.
        /// </summary>
        public void SetSmartFakeReels(int engineIndex)
        {
            _iconEnumerators.IconEnumerators[engineIndex].SetSpinedReels(
                _fakeReelsProvider.GetSmartFakeReels(engineIndex)
            );
        }
    }
}
