/*
 * Plays and stops symbol animations for win positions that span several reel engines. Each flat
 * position on the combined reel grid is turned into an engine, a local reel and a row.
 */
using System.Collections.Generic;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot315.ExtendedReel;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot315.Animations
{
    internal class Slot315LineAnimationController
    {
        private readonly IMultiReelEngine _reelEngines;
        private readonly Slot315ExtendedReelsDataProvider _extendedReels;
        private readonly IGraphicsSlotParams _parameters;

        private int ReelCount => _parameters.ReelCount;

        public Slot315LineAnimationController(IMultiReelEngine reelEngines, Slot315ExtendedReelsDataProvider extendedReels, IGraphicsSlotParams parameters)
        {
            _reelEngines = reelEngines;
            _extendedReels = extendedReels;
            _parameters = parameters;
        }

        /// <summary>
        /// Positions are flat indexes laid out row by row. A null or empty list does nothing, and
        /// positions with no stopped entity are skipped.
        /// </summary>
        public void AnimateWinIcons(IList<int> positions, bool isScatter = false)
        {
            if (positions.IsNullOrEmpty())
            {
                return;
            }

            foreach (var i in positions)
            {
                // With ReelCount 5, position 7 gives combined reel 2 and row 1. The extended reels
                // provider then maps that combined reel to its engine and to the reel index inside
                // it.
                var combinnedReel = i % ReelCount;
                var pos = i / ReelCount;
                
                var engine = _extendedReels.GetEngineByReel(combinnedReel);
                var localReel = _extendedReels.GetLocalReel(combinnedReel);

                var entity = engine.GetStopedEntity(localReel, pos);
                if (entity == null)
                {
                    continue;
                }

                // Stopping first restarts an animation that is already playing on the entity
                // instead of leaving it running.
                engine.StopAnimation(entity, "");
                engine.StartAnimation(entity, "");
            }
        }

        public void StopAnimations()
        {
            foreach (var reelEngine in _reelEngines.ReelEngines)
            {
                reelEngine.StopAllAnimations();
            }
        }
    }
}
