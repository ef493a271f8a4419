/*
 * Blanks the respin reels by setting every cached entity on each configured engine to the
 * configured empty icon. Unlike the masking decorator, it spares no row: Y 0 entities are emptied
 * too.
 */
using TelmeRia.Slot.Slot.Slot290.Config.ReSpin;
using TelmeRia.Slot.Slot.Slot290.Config.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Core;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.FakeReels
{
    public class Slot290ReSpinsReelsCleaner
    {
        private readonly Slot290ReSpinConfig _reSpinsConfig;

        private readonly Slot290FakeReelsConfig _fakeReelsConfig;

        private readonly IMultiReelEngine _multiReelEngine;

        public Slot290ReSpinsReelsCleaner(Slot290ReSpinConfig reSpinsConfig, IMultiReelEngine multiReelEngine, Slot290FakeReelsConfig fakeReelsConfig)
        {
            _reSpinsConfig = reSpinsConfig;
            _multiReelEngine = multiReelEngine;
            _fakeReelsConfig = fakeReelsConfig;
        }

        /// <summary>
        /// Walks the engine indexes from the respin config; an empty list clears nothing.
        /// </summary>
        public void ClearReels()
        {
            foreach (int engineIndex in _reSpinsConfig.EngineIndexes)
            {
                ClearReelsForEngine(engineIndex);
            }
        }

        /// <summary>
        /// Public so one engine can be cleared on its own; it uses the same empty icon and
        /// iteration as ClearReels.
        /// </summary>
        public void ClearReelsForEngine(int engineIndex)
        {
            ReelEngine engine = _multiReelEngine.ReelEngines[engineIndex];
            for (int reelIndex = 0; reelIndex < engine.ReelConfig.ReelCount; reelIndex++)
            {
                // The entity count is read per reel, so reels with different heights are each
                // fully covered.
                for (int entityIndex = 0; entityIndex < engine.EntityCache[reelIndex].Length; entityIndex++)
                {
                    engine.EntityCache[reelIndex][entityIndex].Set(engine.EntityComponents.DrawableIndex, _fakeReelsConfig.EmptyIcon);
                }
            }
        }
    }
}
