/*
 * Decides the reel stop timing and per-reel anticipation for a spin when several anticipation
 * icons are configured, but only one may drive anticipation. The constructor picks that single
 * icon index once, from the view reels. The overridden hooks then use it to flag reels, test
 * whether a reel is anticipated, and set each reel's stop delay. The same index is passed to every
 * single-reel stop action, so all reels follow the same icon.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;
using Monosyne;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot263.Animations
{
    internal class Slot263SequentialAnticipatedSlotStopActionWithLandingAnimation: SequentialAnticipatedSlotStopActionWithLandingAnimation
    {
        /// <summary>
        /// Index into AnticipationConfig.AnticipationIcons, MinIconsForWin and AnticipationReels.
        /// It stays 0 when no icon reaches its minimum.
        /// </summary>
        protected int _anticipationId;
        /// <summary>
        /// Upper bound per anticipation index. A reel whose anticipator count is above it is not
        /// anticipated.
        /// </summary>
        protected readonly IList<int> _anticipationMaxIconForWin;
        public Slot263SequentialAnticipatedSlotStopActionWithLandingAnimation(int engineIndex, ReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator, IList<ILandingAnimator> landingAnimators, bool isUseAnticipation, IList<int> anticipationMaxIconForWin, SoundPlayerNode startAnticipationSound = null) 
            : base(engineIndex, engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator, landingAnimators, isUseAnticipation, startAnticipationSound)
        {
            _anticipationMaxIconForWin = anticipationMaxIconForWin;
            // Runs after the base constructor, since it reads ViewReels and AnticipationConfig.
            GetOnlyOneActiveAnticiaptor();
        }

        /// <summary>
        /// Walks reels left to right, and for each reel checks the icons in config order. A reel
        /// adds one to an icon's count if it contains that icon, however many times. The first icon
        /// whose count reaches its MinIconsForWin wins and stops the scan. Example: icons [A,B],
        /// minimums [3,2]; reel 0 holds A and B (counts 1,1), reel 1 holds B (count 2), so the
        /// result is index 1.
        /// </summary>
        private void GetOnlyOneActiveAnticiaptor()
        {
            var anticipations = AnticipationConfig.AnticipationIcons.ToList();
            var iconCounter = new int[anticipations.Count];
            foreach (var reel in ViewReels)
            {
                foreach (var iconId in anticipations)
                {
                    if (reel.Contains(iconId))
                    {
                        var index = anticipations.IndexOf(iconId);
                        iconCounter[index]++;
                        if (iconCounter[index] >= AnticipationConfig.MinIconsForWin[index])
                        {
                            _anticipationId = anticipations.IndexOf(iconId);
                            return;
                        }
                    }
                }
            }
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel, SequentialAnticipatedReelStopParams parameters)
        {
            return new Slot263SequentialAnticipatedSingleReelStopActionWithLandingAnimation(Engine, reel, ViewReels[reel], parameters.Delay, parameters.ShowAnticipator, SpinConfig, AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivators, parameters.NeedAccelerateNextReel, parameters.CurrentReelHasAnticipatedIcon, parameters.NextReelHasAnticipatedIcon, parameters.PrevReelWasAnticipated, _anticipationId);
        }

        /// <summary>
        /// Anticipated only when the count is within [min, max] for the chosen index. Example: min
        /// 2, max 4 gives true for 3 and false for 5.
        /// </summary>
        protected override bool DoesReelNeedToBeAnticipated(int reel)
        {
            var hasAnticipator = GetAnticipatorCounter(reel);
            return hasAnticipator >= AnticipationConfig.MinIconsForWin[_anticipationId] && !(hasAnticipator > _anticipationMaxIconForWin[_anticipationId]);
        }
        
        /// <summary>
        /// Only the chosen icon marks a reel; other anticipation icons are ignored.
        /// </summary>
        protected override void CollectAnticipatedReels()
        {
            for (var reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
            {
                ReelsHasAnticipatedIcon[reel] = ViewReels[reel].Contains(AnticipationConfig.AnticipationIcons[_anticipationId]);
            }
        }
        
        /// <summary>
        /// Loops from the last reel down to reel 1, so reel 0's delay is left as it was.
        /// </summary>
        protected override void CalculateSpinStopDelays()
        {
            for (var reel = Engine.ReelConfig.ReelCount - 1; reel > 0; reel--)
            {
                var reelParams = ReelStopParamsList[reel];
                // The longer anticipation delay applies only if the previous reel was anticipated
                // and this reel is listed for the chosen icon; otherwise the normal spin stop
                // delay is used.
                if (reelParams.PrevReelWasAnticipated && AnticipationConfig.AnticipationReels[_anticipationId].Contains(reel))
                {
                    reelParams.Delay = AnticipationConfig.ContinueDurationAnticipating;
                }
                else
                {
                    reelParams.Delay = SpinConfig.SpinStopDelay;
                }

                var landingDelay = GetLandingDelayForReel(_engineIndex, reel);
                // A longer landing animation delay replaces the delay, but only on reels holding
                // the chosen icon. Example: stop delay 0.2 and landing delay 0.5 give 0.5.
                if (landingDelay > reelParams.Delay && reelParams.CurrentReelHasAnticipatedIcon)
                {
                    reelParams.Delay = landingDelay;
                }
            }
        }
    }
}
