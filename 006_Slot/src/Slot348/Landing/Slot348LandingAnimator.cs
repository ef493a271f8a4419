/*
 * A landing animator that skips landing effects for icons already held as sticky. After each reel
 * stops, it animates the non-sticky landed icons found on the force-stopped reels. It plays a
 * landing sound only when some landed icon is not sticky, flags landing in progress when the last
 * reel stops, and empties that reel's landed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot348.StickyIcons;
using Monosyne.Entities;

namespace TelmeRia.Slot.Slot.Slot348.Landing
{
    internal class Slot348LandingAnimator : ParametricLandingAnimator
    {

        private readonly Slot348StickyIconsController _stickyIconsController;

        public Slot348LandingAnimator(Slot348StickyIconsController stickyIconsController, 
            ISpinStopFooter footer, 
            ReelEngine reelEngine, int engineIndex, int gameSubTypeId, 
            Func<List<List<int>>> viewReelsGetter,
            bool playLandingAfterStopPressed, 
            int minIconsToWin, 
            int[] maxIconsOnReel, params int[] iconsIds) : base(reelEngine, engineIndex, gameSubTypeId, viewReelsGetter, playLandingAfterStopPressed, minIconsToWin, maxIconsOnReel, iconsIds)
        {
            _stickyIconsController = stickyIconsController;
        }

        protected override void OnReelStopped(int reelIndex)
        {
            // Reels with no recorded landed icons return early, before the last-reel flag and the
            // Clear below.
            if (_landedIcons[reelIndex] == null
                || _landedIcons[reelIndex].Count == 0)
            {
                return;
            }

            var icons = _landedIcons[reelIndex];
            var isLanded = icons.Count > 0;
            for (var j = 0; j < icons.Count; j++)
            {
                // Each icon's entity is taken from the force-stopped reel at its reel and line.
                // Null entities are skipped.
                var entity = _reelEngine.GetForceStopedEntity(icons[j].Reel, icons[j].Line);
                if (entity != null && FrameNotSticked(icons, j))
                {
                    StartLandingAnimation(entity, icons, j);
                }
            }

            IsAnyNewFrame(_landedIcons);
            // When the user stopped the spin and more than one reel still holds landed icons, the
            // sound is suppressed, so a fast stop plays no per-reel landing sound.
            if (_isStoppedByUser)
            {
                if (_landedIcons.Count(x => x.Count > 0) > 1)
                    isLanded = false;
            }

            // IsAnyNewFrame checks every reel's list, not only this reel's, so a non-sticky icon
            // landed on any reel still pending allows the sound.
            if (isLanded && IsAnyNewFrame(_landedIcons))
            {
                var iconIdForSound = GetIconIdForPlayLandingSound(icons);
                PlayLandingSound(iconIdForSound);
            }

            var reelCount = _reelEngine.ReelConfig.ReelCount;
            // Reel indexes run from 0, so reelCount - 1 is the last reel.
            if (reelIndex == reelCount - 1)
            {
                _isLandingInProgress = true;
            }

            // Clearing the list empties it for the next spin, and reels already handled stop
            // counting in the checks above.
            _landedIcons[reelIndex].Clear();
        }

        private bool FrameNotSticked(List<IconIndex> icons, int index)
        {
            var icon = icons[index];
            // A sticky icon is matched by its reel and line point as the key in StickyIcons.
            return !_stickyIconsController.StickyIcons.ContainsKey(icon.AsPoint());
        }

        private bool IsAnyNewFrame(List<IconIndex>[] icons)
        {
            return icons.Any(l => l.Any((IconIndex icon) => !_stickyIconsController.StickyIcons.ContainsKey(icon.AsPoint())));
        }

        protected override void StartLandingAnimation(Entity entity, List<IconIndex> icons, int index)
        {
            try
            {
                // Any exception from the base animation is caught here, so one failing icon does
                // not stop the remaining icons on the reel.
                base.StartLandingAnimation(entity, icons, index);
            }
            catch (Exception e)
            {

            }
        }
    }
}
