/*
 * Writes random fake-reel entries into one reel engine's force-stopped entities. It first resolves
 * that engine's drawable-index component slot. Then, for each reel, it picks a random entry from
 * the matching fake reel list and writes it into that slot. All three dependencies are only read,
 * so nothing is kept between calls.
 */
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Entities;
using Monosyne.Ext.Utils;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot340.Reels
{
    public class Slot340TopTapesReplacer
    {
        /// <summary>
        /// Passed unchanged as the second argument of GetForceStopedEntity for every reel.
        /// </summary>
        private const int TopTapesComponentIndex = -1;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IFakeReelsProvider _fakeReelsProvider;
        private readonly IGraphicsSlotParams _slotParams;

        public Slot340TopTapesReplacer(IMultiReelEngine multiReelEngine, IFakeReelsProvider fakeReelsProvider,
            IGraphicsSlotParams slotParams)
        {
            _multiReelEngine = multiReelEngine;
            _fakeReelsProvider = fakeReelsProvider;
            _slotParams = slotParams;
        }

        public void ReplaceTopTapes(int engineIndex)
        {
            var drawableComponentIndex = _multiReelEngine.ReelEngines[engineIndex].EntitiesEngine
                .GetComponentIndex(ComponentNames.DrawableIndex);
            var fakeReels = _fakeReelsProvider.GetFakeReels();
            for (var i = 0; i < _slotParams.ReelCount; i++)
                _multiReelEngine.ReelEngines[engineIndex].GetForceStopedEntity(i, TopTapesComponentIndex)
                    .Set<int>(drawableComponentIndex, fakeReels[i].RandomElement());
        }
    }
}
