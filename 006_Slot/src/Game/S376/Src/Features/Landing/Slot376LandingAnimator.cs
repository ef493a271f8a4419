/*
 * Plays landing animations and sounds for the tracked icons when a reel stops, using state kept by
 * the parametric base animator: the per-reel landed-icon lists, stop delays and the user-stop
 * flag. Each stop either returns early or animates every recorded icon on that reel and then
 * clears that reel's list.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot376.Features.Landing
{
    internal class Slot376LandingAnimator: ParametricLandingAnimator
    {
        /// <summary>
        /// Passes every setting straight to the base class and adds no state of its own.
        /// </summary>
        public Slot376LandingAnimator(
                ReelEngine reelEngine,
                int engineIndex,
                int gameSubTypeId,
                System.Func<List<List<int>>> viewReelsGetter,
                bool playLandingAfterStopPressed,
                int minIconsToWin,
                int[] maxIconsOnReel,
                params int[] iconsIds)
            : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, 
                maxIconsOnReel, iconsIds)
        {
        }

        /// <summary>
        /// Starts landing animations and sounds for the icons landed on the stopped reel.
        /// Landing is blocked if user stopped reels and playLandingAfterStopPressed is false.
        /// </summary>
        /// <param name="reelIndex">Index of the reel that stopped</param>
        protected override void OnReelStopped(int reelIndex)
        {
            if (!_playLandingAfterStopPressed && _isStoppedByUser)
            {
                return;
            }

            // The helper returns true when the reel's list is null or empty or landing is not
            // allowed for that reel, so true means there is nothing to animate.
            if (IsAnyIconLanded(reelIndex))
            {
                return;
            }

            var landedIconsOnReel = _landedIcons[reelIndex];

            for (var i = 0; i< landedIconsOnReel.Count; i++)
            {
                // A null entity skips only the animation; the sound check below still runs for
                // that icon.
                var entity = _reelEngine.GetForceStopedEntity(landedIconsOnReel[i].Reel, landedIconsOnReel[i].Line);
                if (entity != null)
                {
                    StartLandingAnimation(entity, landedIconsOnReel, i);
                }

                // If user stopped reels - we don't need to reproduce a sound
                var needPlaySound = landedIconsOnReel.Count > 0;

                // Example: after a user stop with icons on reels 0 and 2 the count is 2, so no
                // sound plays; with icons on one reel only, sound plays.
                if (_isStoppedByUser)
                {
                    // Skip the sound if more than 1 reel has landed icons
                    if (_landedIcons.Count(x => x.Count > 0) > 1)
                    {
                        needPlaySound = false;
                    }
                }

                if (needPlaySound)
                {
                    PlayLandingSound(landedIconsOnReel[i].DrawableIndex);
                }
            }

            var reelCount = _reelEngine.ReelConfig.ReelCount;

            // Only the last reel's stop marks landing as in progress; with 5 reels that is
            // reelIndex 4.
            if (reelIndex == reelCount - 1)
            {
                _isLandingInProgress = true;
            }

            // A repeated stop event for this reel then finds an empty list and returns early.
            _landedIcons[reelIndex].Clear();

            // The reel's stop delay is reset to zero only after a natural stop, not after a user
            // stop.
            if (!_isStoppedByUser)
            {
                _reelStopDelays[reelIndex] = 0;
            }
        }


        private bool IsAnyIconLanded(int reelIndex)
        {
            return _landedIcons[reelIndex] == null || _landedIcons[reelIndex].Count == 0 || !IsLandingAllowedForReel(reelIndex);
        }
    }
}
