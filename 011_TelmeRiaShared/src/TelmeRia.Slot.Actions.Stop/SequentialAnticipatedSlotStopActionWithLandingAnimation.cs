/*
 * Stops one reel engine's reels one after another with anticipation. A reel is anticipated once at
 * least two reels up to and including it hold the anticipation icon, and each reel waits at least
 * as long as its landing animators need. CalculateSpinStopDelays sets each reel's delay, and
 * CollectParams builds per-reel params, or plain ones when anticipation is off. GetReelsStopAction
 * then chains the single-reel stop actions with the anticipation start sound.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Actions.Stop
{
    internal class SequentialAnticipatedSlotStopActionWithLandingAnimation : SequentialAnticipatedSlotStopAction
    {
        /// <summary>
        /// Engine index passed to the landing animators when they are asked for a reel's delay.
        /// </summary>
        protected readonly int _engineIndex;
        protected readonly IList<ILandingAnimator> _landingAnimators;
        protected readonly bool _isUseAnticipation;
        /// <summary>
        /// Optional and null by default; played when the first anticipated reel is reached and
        /// stopped after the last reel.
        /// </summary>
        protected readonly SoundPlayerNode _startAnticipationSound;

        protected override int DefaultMinIconsCountForStartAnticipator => 2;

        public SequentialAnticipatedSlotStopActionWithLandingAnimation(int engineIndex, IReelEngine engine,
            List<List<int>> viewReels, ISpinConfig spinConfig, IAnticipationConfig anticipationConfig,
            IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator,
            IList<ILandingAnimator> landingAnimators, bool isUseAnticipation = true,
            SoundPlayerNode anticipationSound = null) : base(engine, viewReels, spinConfig, anticipationConfig,
            sounds, anticipatorActivator)
        {
            _engineIndex = engineIndex;
            _landingAnimators = landingAnimators;
            _isUseAnticipation = isUseAnticipation;
            _startAnticipationSound = anticipationSound;
        }

        protected override bool DoesReelNeedToBeAnticipated(int reel)
        {
            // get number of reels with anticipation icon up to and including the reel
            return GetAnticipatorCounter(reel) >= DefaultMinIconsCountForStartAnticipator;
        }

        /// <summary>
        /// Counts the reels from 0 through reel that hold the anticipation icon, bounded by the
        /// flag array's length. For example, flags true, false, true give 2 for reel 2, so reel 2
        /// is anticipated at the default minimum of 2.
        /// </summary>
        protected int GetAnticipatorCounter(int reel)
        {
            int counter = 0;
            for (int i = 0; i <= reel && i < ReelsHasAnticipatedIcon.Length; i++)
            {
                if (ReelsHasAnticipatedIcon[i])
                {
                    counter++;
                }
            }

            return counter;
        }

        protected override AbstractIntervalAction GetReelsStopAction()
        {
            bool startAnticipationSound = false;

            var actions = new List<AbstractIntervalAction>();
            for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                SequentialAnticipatedReelStopParams parameters = ReelStopParamsList[i];
                actions.Add(CreateReelStopAction(i, parameters));
                // Only the first reel showing the anticipator starts the sound, placed right after
                // that reel's stop action; later anticipated reels add nothing.
                if (parameters.ShowAnticipator && !startAnticipationSound)
                {
                    actions.Add(new PlaySoundAction(_startAnticipationSound));
                    startAnticipationSound = true;
                }
                actions.Add(parameters.DisableAnticipatorAction);
            }

            if (startAnticipationSound)
            {
                // Stops the start sound after every reel has stopped, but only if the sound was
                // started.
                actions.Add(new StopSoundAction(_startAnticipationSound));
            }

            return new SeriesAction(actions);
        }

        protected override AbstractIntervalAction GetProcessSoundsAction()
        {
            List<AbstractIntervalAction> stopSoundActions = new List<AbstractIntervalAction>();
            for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                // After the base sound handling, adds a stop for each reel's anticipator sound at
                // index 0.
                stopSoundActions.Add(new StopSoundAction(Sounds.GetAnticipatorSound(i, 0)));
            }
            return new SeriesAction(base.GetProcessSoundsAction(), new SeriesAction(stopSoundActions));
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel, SequentialAnticipatedReelStopParams parameters)
        {
            return new SequentialAnticipatedSingleReelStopActionWithLandingAnimation(Engine, reel,
                ViewReels[reel], parameters.Delay, SpinConfig, AnticipationConfig,
                Sounds, AnticipatorActivators, parameters.NeedAccelerateNextReel,
                parameters.NextReelHasAnticipatedIcon, parameters.PrevReelWasAnticipated);
        }

        protected override SequentialAnticipatedReelStopParams CollectParams(int reel)
        {
            if (_isUseAnticipation)
            {
                return base.CollectParams(reel);
            }
            else
            {
                // Without anticipation every reel gets the spin config's stop delay, both flags
                // false and a zero-length disable action, so no reel is anticipated.
                int delay = SpinConfig.SpinStopDelay;
                EmptyIntervalAction emptyIntervalAction = new EmptyIntervalAction(0);
                var parameters = new SequentialAnticipatedReelStopParams(delay, false, false, emptyIntervalAction);
                return parameters;
            }
        }

        protected virtual int GetLandingDelayForReel(int engineIndex, int reelIndex)
        {
            // Takes the longest delay any landing animator asks for the reel; the list must hold
            // at least one animator, because Max over an empty sequence throws.
            return _landingAnimators.Max(x =>
                x.GetDelayForReel(engineIndex, reelIndex));
        }

        protected override void CalculateSpinStopDelays()
        {
            base.CalculateSpinStopDelays();
            for (int i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                int landingDelay = GetLandingDelayForReel(_engineIndex, i);
                var parameters = ReelStopParamsList[i];
                // This only lengthens the delay: with a base delay of 300 and a landing delay of
                // 500 the reel gets 500, and with a landing delay of 200 it keeps 300.
                if (landingDelay > parameters.Delay)
                {
                    parameters.Delay = landingDelay;
                }
            }
        }
    }
}
