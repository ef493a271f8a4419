/*
 * Builds the stop sequence for the whole slot. Build first marks which reels show an anticipation
 * icon, then makes one params object per reel. Next it links each reel to whether the reel before
 * it started anticipation, and finally recomputes delays from that link. These passes must run in
 * this order because each reads what the previous one wrote. The result installs the stop sound,
 * runs each reel's stop action followed by its disable action, waits for the slot to stop, then
 * stops the acceleration sound and fades out the spin-start sound.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class SequentialAnticipatedSlotStopAction : BaseAction
    {
        protected readonly IReelEngine Engine;
        protected readonly List<List<int>> ViewReels;
        protected readonly ISpinConfig SpinConfig;
        protected readonly IAnticipationConfig AnticipationConfig;
        protected readonly IReelSoundModel Sounds;
        protected readonly IReelAnimationActivator AnticipatorActivators;
        /// <summary>
        /// Both arrays are sized to ReelCount and recreated on each Build; they stay null until
        /// Build runs.
        /// </summary>
        protected bool[] ReelsHasAnticipatedIcon;
        protected SequentialAnticipatedReelStopParams[] ReelStopParamsList;

        /// <summary>
        /// Minimum number of leading reels with anticipation icons before anticipation starts;
        /// subclasses can override it.
        /// </summary>
        protected virtual int DefaultMinIconsCountForStartAnticipator { get; } = 1;

        public SequentialAnticipatedSlotStopAction(IReelEngine engine, List<List<int>> viewReels,
            ISpinConfig spinConfig,IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivators)
        {
            Engine = engine;
            ViewReels = viewReels;
            SpinConfig = spinConfig;
            AnticipationConfig = anticipationConfig;
            this.Sounds = sounds;
            AnticipatorActivators = anticipatorActivators;
        }

        protected override AbstractIntervalAction Build()
        {
            ReelsHasAnticipatedIcon = new bool[Engine.ReelConfig.ReelCount];
            ReelStopParamsList = new SequentialAnticipatedReelStopParams[Engine.ReelConfig.ReelCount];
            CollectAnticipatedReels();
            PrepareReelsData();
            MakeSequentialAnticipatedReels();
            CalculateSpinStopDelays();
            // The stop sound is installed first, so its handlers are in place before any reel
            // stops.
            return new SeriesAction(new List<AbstractIntervalAction>
            {
                new ReelStopSoundAction(Engine, Sounds.GetStopReelSound()),
                GetReelsStopAction(),
                new WaitForSlotStop(Engine),
                GetProcessSoundsAction()
            });
        }

        protected virtual AbstractIntervalAction GetReelsStopAction()
        {
            var actions = new List<AbstractIntervalAction>();
            for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                SequentialAnticipatedReelStopParams parameters = ReelStopParamsList[i];
                actions.Add(CreateReelStopAction(i, parameters));
                // Each reel's stop sequence is followed by its disable action; CollectParams sets
                // this to an empty zero-length action.
                actions.Add(parameters.DisableAnticipatorAction);
            }

            return new SeriesAction(actions);
        }

        protected virtual AbstractIntervalAction GetProcessSoundsAction()
        {
            return new SeriesAction(new StopSoundAction(Sounds.GetReelAccelerationSound()),
                new FadeStopSoundAction(Sounds.GetStartSpinSound()));
        }

        /// <summary>
        /// Hook that lets subclasses swap in a different single-reel stop action, such as the
        /// landing-animation variant.
        /// </summary>
        protected virtual AbstractIntervalAction CreateReelStopAction(int reel, SequentialAnticipatedReelStopParams parameters)
        {
            return new SequentialAnticipatedSingleReelStopAction(Engine, reel,
                ViewReels[reel], parameters.Delay, SpinConfig, AnticipationConfig, Sounds, AnticipatorActivators,
                parameters.NeedAccelerateNextReel, parameters.NextReelHasAnticipatedIcon,
                parameters.PrevReelWasAnticipated);
        }

        protected virtual SequentialAnticipatedReelStopParams CollectParams(int reel)
        {
            var emptyIntervalAction = new EmptyIntervalAction(0f);
            if (!SpinConfig.UseAnticipation)
            {
                // With anticipation off, every reel gets the plain stop delay and no flags. The
                // later passes then leave all delays at SpinStopDelay.
                return new SequentialAnticipatedReelStopParams(SpinConfig.SpinStopDelay, false, false, emptyIntervalAction);
            }

            bool needAnticipation = DoesReelNeedToBeAnticipated(reel);
            int delay = GetStopDelay(reel, needAnticipation);
            bool addAcceleration = needAnticipation;
            bool showAcceleration = needAnticipation;
            var parameters = new SequentialAnticipatedReelStopParams(delay, addAcceleration, showAcceleration, emptyIntervalAction);
            parameters.NeedAccelerateNextReel = needAnticipation;
            parameters.CurrentReelHasAnticipatedIcon = ReelsHasAnticipatedIcon[reel];
            if (parameters.NeedAccelerateNextReel)
            {
                // nextReel > 0 only filters out the -1 for the last reel, since reel + 1 is at
                // least 1.
                int nextReel = reel < Engine.ReelConfig.ReelCount - 1 ? reel + 1 : -1;
                if (nextReel > 0)
                {
                    parameters.NextReelHasAnticipatedIcon = ReelsHasAnticipatedIcon[nextReel];
                }
            }

            return parameters;
        }

        protected virtual int GetStopDelay(int reel, bool needAnticipation)
        {
            int delay = SpinConfig.SpinStopDelay;
            if (needAnticipation)
            {
                delay = AnticipationConfig.ContinueDurationAnticipating;
                // Reel 0 stops after the normal delay even when anticipated.
                // CalculateSpinStopDelays later overwrites the delays of the other reels.
                if (reel == 0)
                {
                    delay = SpinConfig.SpinStopDelay;
                }
            }

            return delay;
        }

        protected virtual bool DoesReelNeedToBeAnticipated(int reel)
        {
            int anticipatorCounter = 0;
            int skippedReels = 0;
            // A reel needs anticipation only if it and every reel before it hold an anticipation
            // icon, and there are at least DefaultMinIconsCountForStartAnticipator of them.
            // Example: flags [true, true, false] give true for reels 0 and 1 and false for reel 2;
            // with the minimum raised to 2, only reel 1 qualifies.
            for (int i = 0; i <= reel && i < ReelsHasAnticipatedIcon.Length; i++)
            {
                skippedReels++;
                if (ReelsHasAnticipatedIcon[i])
                {
                    anticipatorCounter++;
                }
            }

            return anticipatorCounter == skippedReels && anticipatorCounter >= DefaultMinIconsCountForStartAnticipator;
        }

        protected virtual void CollectAnticipatedReels()
        {
            for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                ReelsHasAnticipatedIcon[i] = ReelContainsAnticipatorIcon(i);
            }
        }

        protected virtual bool ReelContainsAnticipatorIcon(int reelIndex)
        {
            int[] anticipationIcons = GetAnticipationIcons();
            // Checks this reel's visible icons against the configured anticipation icons; override
            // GetAnticipationIcons to use a different icon set.
            return ReelsProbe.HasIntersection(ViewReels[reelIndex], anticipationIcons);
        }

        protected virtual int[] GetAnticipationIcons()
        {
            return AnticipationConfig.AnticipationIcons;
        }

        protected virtual void PrepareReelsData()
        {
            for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                var parameters = CollectParams(i);
                ReelStopParamsList[i] = parameters;
            }
        }

        protected virtual void MakeSequentialAnticipatedReels()
        {
            // Walks down from the last reel to reel 1. Reel 0 has no previous reel, so its
            // PrevReelWasAnticipated stays false.
            for (int i = Engine.ReelConfig.ReelCount - 1; i > 0; i--)
            {
                var currParameters = ReelStopParamsList[i];
                var prevParameters = ReelStopParamsList[i - 1];
                currParameters.PrevReelWasAnticipated = prevParameters.NeedAccelerateNextReel;
            }
        }

        protected virtual void CalculateSpinStopDelays()
        {
            // Overwrites the delay of every reel except reel 0. A reel after one that starts
            // anticipation waits ContinueDurationAnticipating; the others wait SpinStopDelay.
            // Example: if reels 0 and 1 need anticipation, reels 1 and 2 get the long delay, and
            // reels 3 and 4 the normal one.
            for (int i = Engine.ReelConfig.ReelCount - 1; i > 0; i--)
            {
                var currParameters = ReelStopParamsList[i];
                if (ReelStopParamsList[i - 1].NeedAccelerateNextReel)
                {
                    currParameters.Delay = AnticipationConfig.ContinueDurationAnticipating;
                }
                else
                {
                    currParameters.Delay = SpinConfig.SpinStopDelay;
                }
            }
        }
    }
}
