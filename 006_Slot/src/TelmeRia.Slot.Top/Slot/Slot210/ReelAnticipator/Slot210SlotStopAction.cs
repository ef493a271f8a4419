/*
 * Builds the series of actions that stops slot 210's reels, choosing the stop order and per-reel
 * anticipation from what the feature detector reports. Three-holes anticipation without a skip
 * uses the three-holes order and delays. The skip case and the ordinary case both use the
 * two-holes order and delays, and differ in which animator calls run. The series opens with a stop
 * sound. For each reel in order it runs the anticipation step, then the reel stop, then disables
 * the anticipator. It ends by waiting for all reels and stopping the spin sounds. Delay arrays are
 * indexed by reel id, not by position in the order.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Slot.Slot210.Config;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot210.ReelAnticipator
{
    internal class Slot210SlotStopAction : SlotStopAction
    {
        private readonly Slot210Config _config;
        private readonly ISpecialReelAnimator _animator;
        private readonly ISlot210ReelFeatureDetector _reelFeatureDetector;

        internal Slot210SlotStopAction(Slot210Config config,
            ISpecialReelAnimator animator,
            ISlot210ReelFeatureDetector reelFeatureDetector,
            ReelEngine engine,
            List<List<int>> viewReels,
            ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
            _config = config;
            _animator = animator;
            _reelFeatureDetector = reelFeatureDetector;
        }

        protected override AbstractIntervalAction Build()
        {
            if (_reelFeatureDetector.IsThreeHolesAnticipationNeeded())
            {
                return _reelFeatureDetector.IsThreeHolesNoSkip()
                    ? BuildAnticipatingStopAction(_config.ThreeHolesStopOrder, GetThreeHolesAnticipationAction)
                    : BuildAnticipatingStopAction(_config.TwoHolesStopOrder, GetThreeHolesAnticipationSkipAction);
            }

            return BuildAnticipatingStopAction(_config.TwoHolesStopOrder, GetTwoHolesAnticipationAction);
        }

        private AbstractIntervalAction BuildAnticipatingStopAction(int[] reelsStopOrder, Func<int, AbstractIntervalAction> reelAnticipationBuilder)
        {
            // Rebuilt on each build and sized to the anticipation icon count, so no state carries
            // over from the previous spin.
            IsLocked = new bool[AnticipationConfig.AnticipationIcons.Length];
            AllAttempts = new int[AnticipationConfig.AnticipationIcons.Length];
            var actions = new List<AbstractIntervalAction>();
            actions.Add(new ReelStopSoundAction(Engine, Sounds.GetStopReelSound()));
            foreach (var reelId in reelsStopOrder)
            {
                // The anticipation step runs before the reel's stop, so its delay holds that reel
                // back. With the fallback two-holes config and order 1,3,0,2,4: reel 1 dims and
                // waits 2500 ms, reel 3 waits 1000 ms then opens the right reel, reel 0 waits 1000
                // ms then undims, and reels 2 and 4 each wait 300 ms.
                actions.Add(reelAnticipationBuilder(reelId));
                var reelParams = CollectParams(reelId);
                actions.Add(CreateReelStopAction(reelId, reelParams));
                actions.Add(reelParams.DisableAnticipatorAction);
            }

            actions.Add(new WaitForSlotStop(Engine));
            actions.Add(new StopSoundAction(Sounds.GetReelAccelerationSound()));
            actions.Add(new FadeStopSoundAction(Sounds.GetStartSpinSound()));
            return new SeriesAction(actions);
        }

        /// <summary>
        /// With the fallback three-holes config and order 1,3,2,0,4: reel 1 waits 100 ms and reel 3
        /// waits 1000 ms. Reel 2 opens the centre portal and drops roses, then waits 1500 ms. Reel
        /// 0 undims, then waits 1000 ms, and reel 4 waits 1000 ms.
        /// </summary>
        private AbstractIntervalAction GetThreeHolesAnticipationAction(int reelId)
        {
            switch (reelId)
            {
                case 0:
                    // Here the undim comes before the delay, whereas the two-holes reel 0 step
                    // waits first.
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new FuncIntervalAction(_animator.UnDimWholeScene),
                        new DelayAction(_config.ThreeHolesOpenReelDelays[reelId])
                    });
                case 2:
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new FuncIntervalAction(_animator.Open3HolesPortal),
                        new FuncIntervalAction(_animator.DropRosesAnim),
                        new DelayAction(_config.ThreeHolesOpenReelDelays[reelId])
                    });
                default:
                    return new EmptyIntervalAction(_config.ThreeHolesOpenReelDelays[reelId]);
            }
        }

        private AbstractIntervalAction GetTwoHolesAnticipationAction(int reelId)
        {
            switch (reelId)
            {
                case 0:
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new DelayAction(_config.TwoHolesOpenReelDelays[reelId]),
                        new FuncIntervalAction(_animator.UnDimWholeScene)
                    });
                case 1:
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new FuncIntervalAction(_animator.DimWholeScene),
                        new DelayAction(_config.TwoHolesOpenReelDelays[reelId])
                    });
                case 3:
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new DelayAction(_config.TwoHolesOpenReelDelays[reelId]),
                        new FuncIntervalAction(_animator.OpenRightReel)
                    });
                default:
                    return new EmptyIntervalAction(_config.TwoHolesOpenReelDelays[reelId]);
            }
        }

        /// <summary>
        /// Same as the two-holes steps, with two-holes delays, but without dimming on reel 1.
        /// </summary>
        private AbstractIntervalAction GetThreeHolesAnticipationSkipAction(int reelId)
        {
            switch (reelId)
            {
                case 0:
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new DelayAction(_config.TwoHolesOpenReelDelays[reelId]),
                        new FuncIntervalAction(_animator.UnDimWholeScene)
                    });
                case 3:
                    return new SequenceInterval(new List<AbstractIntervalAction>
                    {
                        new DelayAction(_config.TwoHolesOpenReelDelays[reelId]),
                        new FuncIntervalAction(_animator.OpenRightReel)
                    });
                default:
                    return new EmptyIntervalAction(_config.TwoHolesOpenReelDelays[reelId]);
            }
        }
    }
}
