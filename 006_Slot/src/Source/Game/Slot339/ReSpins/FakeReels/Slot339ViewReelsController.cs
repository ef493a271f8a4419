/*
 * Writes icon ids straight into the reel engines of an IMultiReelEngine, so the reels show chosen
 * pictures rather than spin results. Every setter here ends in ForceSetIconId on one engine. The
 * ids come from Slot339IconsConfig, and the engine and reel lists come from Slot339Constants. The
 * class keeps no state beyond its two injected references, so calls can come in any order and the
 * last write to a cell wins.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels
{
    internal class Slot339ViewReelsController
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot339IconsConfig _iconsConfig;

        public Slot339ViewReelsController(IMultiReelEngine multiReelEngine,
            Slot339IconsConfig iconsConfig)
        {
            _multiReelEngine = multiReelEngine;
            _iconsConfig = iconsConfig;
        }

        public void CleanReelsForReSpins()
        {
            foreach (var engineIndex in Slot339Constants.ReSpinsEngineIndexes)
            {
                var engine = _multiReelEngine.ReelEngines[engineIndex];
                // The loop bound comes from each engine's own ReelConfig, so engines with
                // different reel counts are each fully covered.
                for (var reelId = 0; reelId < engine.ReelConfig.ReelCount; reelId++)
                {
                    SetIconId(engineIndex, reelId, _iconsConfig.SnowBackgroundIconId);
                }
            }
        }

        public void EmptyIconsForLeftGiantStopReels()
        {
            foreach (var engineIndex in Slot339Constants.ReSpinsEngineIndexes)
            {
                foreach (var reelIndex in Slot339Constants.ReSpinGiantLeftStopReels)
                {
                    SetEmptyIcon(engineIndex, reelIndex);
                }
            }
        }

        public void EmptyIconsForRightGiantStopReels()
        {
            foreach (var engineIndex in Slot339Constants.ReSpinsEngineIndexes)
            {
                foreach (var reelIndex in Slot339Constants.ReSpinGiantRightStopReels)
                {
                    SetEmptyIcon(engineIndex, reelIndex);
                }
            }
        }

        public void SetEmptyIcon(int engineIndex, int reelId)
        {
            SetIconId(engineIndex, reelId, _iconsConfig.EmptyIconId);
        }

        private void SetIconId(int engineIndex, int reelId, int iconId)
        {
            var engine = _multiReelEngine.ReelEngines[engineIndex];

            engine.ForceSetIconId(reelId, 0, iconId);
            engine.ForceSetIconId(reelId, 1, iconId);
        }

        /// <summary>
        /// Fills every line of every reel on engine 0, and each cell gets its own RandomElement
        /// call over RegularIconIds.
        /// </summary>
        public void SetRegularReels()
        {
            var engine = _multiReelEngine.ReelEngines[0];

            for (var reelIndex = 0; reelIndex < engine.ReelConfig.ReelCount; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < engine.ReelConfig.LineCount; lineIndex++)
                {
                    engine.ForceSetIconId(reelIndex, lineIndex, _iconsConfig.RegularIconIds.RandomElement());
                }
            }
        }

        public void SetFreeSpinReels()
        {
            foreach (var engineIndex in Slot339Constants.FreeSpinsGiantEngineIndexes)
            {
                ReplaceIcon(engineIndex, _iconsConfig.FreeSpinGiantIconIds);
            }

            // The engine at index 2 is filled from RegularIconIds after the giant engines are
            // done.
            ReplaceIcon(2, _iconsConfig.RegularIconIds);
        }

        private void ReplaceIcon(int engineIndex, IList<int> replacements)
        {
            var engine = _multiReelEngine.ReelEngines[engineIndex];

            for (var reelIndex = 0; reelIndex < engine.ReelConfig.ReelCount; reelIndex++)
            {
                engine.ForceSetIconId(reelIndex, 0, replacements.RandomElement());
            }
        }
    }
}
