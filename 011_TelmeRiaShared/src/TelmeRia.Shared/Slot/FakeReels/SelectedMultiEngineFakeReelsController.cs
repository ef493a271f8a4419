/*
 * Like the multi-engine controller, but only the engines at the listed indexes get the fake reels.
 * The provider is asked once per call, even when the index list is empty. All listed engines get
 * the same list object.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Shared.Slot.FakeReels
{
    /// <summary>
    /// Puts the fake reels of the slot's provider on the spinning reels of the selected reel engines only.
    /// </summary>
    public class SelectedMultiEngineFakeReelsController : IFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IFakeReelsProvider _fakeReelsProvider;
        private readonly IList<int> _engineIndexes;

        public SelectedMultiEngineFakeReelsController(IMultiEngineIconEnumerators iconEnumerators,
            IFakeReelsProvider fakeReelsProvider, IList<int> engineIndexes)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
            _engineIndexes = engineIndexes;
        }

        public void UpdateFakeReels()
        {
            var fakeReels = _fakeReelsProvider.GetFakeReels();
            // Indexes are used in list order. A repeated index sets the same engine's reels again.
            foreach (int engineIndex in _engineIndexes)
            {
                _iconEnumerators.IconEnumerators[engineIndex].SetSpinedReels(fakeReels);
            }
        }
    }
}
