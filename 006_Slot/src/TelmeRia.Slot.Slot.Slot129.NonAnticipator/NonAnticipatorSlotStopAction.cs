/*
 * Builds the sequence that stops every reel on a spin's view reels without anticipation effects.
 * Build queues the stop-reel sound action and one delayed single-reel stop for each reel. It then
 * waits for the whole slot to stop, stops the acceleration sound, and fades out the start spin
 * sound. Each reel's delay is the config's stop delay plus the longest delay any landing animator
 * reports for that reel.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Math;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Actions;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Actions.Sounds;

namespace TelmeRia.Slot.Slot.Slot129.NonAnticipator
{
    class NonAnticipatorSlotStopAction : BaseAction
    {
        protected Core.ReelEngine Engine { get; private set; }
        protected List<List<int>> ViewReels { get; private set; }
        protected ISpinConfig SpinConfig { get; private set; }
        protected IReelSoundModel Sounds { get; private set; }

        private readonly IList<ILandingAnimator> _landingAnimators;

        internal NonAnticipatorSlotStopAction(Core.ReelEngine engine, List<List<int>> viewReels, ISpinConfig spinConfig, IReelSoundModel sounds, IList<ILandingAnimator> landingAnimators)
        {
            Engine = engine;
            ViewReels = viewReels;
            SpinConfig = spinConfig;
            Sounds = sounds;
            _landingAnimators = landingAnimators;
        }

        protected override AbstractIntervalAction Build()
        {
            var actions = new List<AbstractIntervalAction>();

            actions.Add(new ReelStopSoundAction(Engine, Sounds.GetStopReelSound()));

            // The reel count comes from the engine's config, so ViewReels must hold at least that
            // many reels, or ViewReels[reel] throws.
            for (int reelId = 0; reelId < Engine.ReelConfig.ReelCount; reelId++)
            {
                // Both flags are false and the result action is empty; CreateReelStopAction reads
                // only the delay from these params.
                var stopParams = new ReelStopParams(SpinConfig.SpinStopDelay, false, false, new EmptyIntervalAction());
                actions.Add(CreateReelStopAction(reelId, stopParams));
            }

            actions.Add(new WaitForSlotStop(Engine));
            actions.Add(new StopSoundAction(Sounds.GetReelAccelerationSound()));
            actions.Add(new FadeStopSoundAction(Sounds.GetStartSpinSound()));

            return new SeriesAction(actions);
        }

        protected virtual AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            // Example: a stop delay of 100 and a largest landing delay of 40 for this reel give a
            // wait of 140.
            var resultDelay = parameters.Delay + GetLandingDelayForReel(reel);

            return new NonAnticipatorSingleReelStopAction(Engine, reel, ViewReels[reel], resultDelay);
        }

        /// <summary>
        /// Builds params with the config's stop delay and both flags false. The result action comes
        /// from an empty list, which GetReelStopResultActions turns into an EmptyIntervalAction.
        /// </summary>
        protected virtual ReelStopParams GetReelStopParams(int reel, int[] successAttempts)
        {
            var stopDelay = SpinConfig.SpinStopDelay;

            var speedupDisableActions = new List<AbstractIntervalAction>();
            return new ReelStopParams(stopDelay, false, false, GetReelStopResultActions(reel, speedupDisableActions));
        }

        /// <summary>
        /// Returns 0 for a null or empty list. Otherwise it returns the largest delay over all
        /// animators, each queried with 0 and the reel index.
        /// </summary>
        private int GetLandingDelayForReel(int reelIndex)
        {
            if (_landingAnimators.IsNullOrEmpty())
                return 0;
            else
                return _landingAnimators.Max(x => x.GetDelayForReel(0, reelIndex));
        }

        /// <summary>
        /// Returns an EmptyIntervalAction when the list is empty. Otherwise it inserts a wait for
        /// this reel's stop at the front of the list it was given, so the actions run only after
        /// the reel has stopped.
        /// </summary>
        protected virtual AbstractIntervalAction GetReelStopResultActions(int reel, List<AbstractIntervalAction> disableActions)
        {
            AbstractIntervalAction result = new EmptyIntervalAction();

            if (disableActions.Count > 0)
            {
                disableActions.Insert(0, new WaitForReelStop(Engine, reel));
                result = new SeriesAction(disableActions);
            }

            return result;
        }

        protected virtual bool ContainsOnReel(List<int> reel, int icon)
        {
            return reel.Contains(icon);
        }
    }
}
