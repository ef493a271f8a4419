/*
 * Builds the reel-stop sequence for one reel engine of this game, handing anticipation decisions
 * and per-reel stop parameters to a shared Slot118AnticipationHelper. After the base delays are
 * computed, CalculateSpinStopDelays raises each reel's delay to at least the longest
 * landing-animator delay for this engine and reel. GetReelsStopAction plays each reel's stop
 * followed by its anticipator-disable action, all in one series. GetProcessSoundsAction adds
 * stopping every reel's anticipator sound after the base sound handling.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Spin;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot118
{
    internal class Slot118SlotStopAction : SequentialAnticipatedSlotStopAction
    {
        /// <summary>
        /// Selects which engine's reels the landing animators are asked about, since each
        /// animator's delay is keyed by engine and reel.
        /// </summary>
        private readonly int _engineIndex;

        private readonly IList<ILandingAnimator> _landingAnimators;

        /// <summary>
        /// Holds the anticipation state that DoesReelNeedToBeAnticipated, CollectParams and
        /// CreateReelStopAction all read, so their answers stay consistent with each other.
        /// </summary>
        protected Slot118AnticipationHelper _slot118AnticipationHelper;
        protected override int DefaultMinIconsCountForStartAnticipator => 2;
        
        internal Slot118SlotStopAction(
            int engineIndex,
            ReelEngine engine,
            List<List<int>> viewReels, 
            ISpinConfig spinConfig, 
            IAnticipationConfig anticipationConfig, 
            IReelSoundModel sounds,
            IReelAnimationActivator anticipatorActivator, 
            IList<ILandingAnimator> landingAnimators,
            Slot118AnticipationHelper slot118AnticipationHelper)
            : base(engine, viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
            _engineIndex = engineIndex;
            _landingAnimators = landingAnimators;
            _slot118AnticipationHelper = slot118AnticipationHelper;
        }

        protected override bool DoesReelNeedToBeAnticipated(int reel)
        {
            // The helper decides from the anticipated reels it gathered in
            // CollectAnticipatedReels.
            return _slot118AnticipationHelper.DoesNextReelNeedToBeAnticipated(reel);
        }

        protected override void CollectAnticipatedReels()
        {
            _slot118AnticipationHelper.CollectAnticipatedReels(ViewReels); 
        }
        
        protected override SequentialAnticipatedReelStopParams CollectParams(int reel)
        {
            // Both GetStopDelay variants (flag true and false) are computed and passed along with
            // the config's UseAnticipation setting, so the helper receives every delay option.
            return _slot118AnticipationHelper.CollectParams(reel,GetStopDelay(reel, true),
                GetStopDelay(reel, false), SpinConfig.UseAnticipation);
        }

        protected override AbstractIntervalAction GetReelsStopAction()
        {
            // Ordering matters: for N reels this builds 2N actions, reel 0 stop, reel 0
            // anticipator off, reel 1 stop, and so on. Each reel's anticipator is switched off
            // before the next reel's stop starts.
            var allReelStopActions = new List<AbstractIntervalAction>();
            for (var reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
            {
                var parameters = ReelStopParamsList[reel];
                allReelStopActions.Add(CreateReelStopAction(reel, parameters));
                allReelStopActions.Add(parameters.DisableAnticipatorAction);
            }
            return new SeriesAction(allReelStopActions);
        }

        protected override AbstractIntervalAction GetProcessSoundsAction()
        {
            var anticipatorsSoundEndAction = new List<AbstractIntervalAction>();
            for (var reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
            {
                // Only the anticipator sound at index 0 of each reel is stopped, and only after
                // the base sound action has finished, because the two run in series.
                anticipatorsSoundEndAction.Add(new StopSoundAction(Sounds.GetAnticipatorSound(reel, 0)));
            }
            return new SeriesAction(new[]
                {base.GetProcessSoundsAction(), new SeriesAction(anticipatorsSoundEndAction)});
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel,
            SequentialAnticipatedReelStopParams parameters)
        {
            // Besides the per-reel parameters, the helper's game config and this reel's icon set
            // with the anticipation index are passed in.
            var reelStopAction = new Slot118SingleReelStopAction(
                Engine,
                reel,
                ViewReels[reel],
                parameters.Delay,
                parameters.ShowAnticipator,
                SpinConfig,
                AnticipationConfig,
                parameters.AddAccelerationFromNextReel,
                Sounds,
                AnticipatorActivators,
                parameters.NeedAccelerateNextReel,
                parameters.CurrentReelHasAnticipatedIcon,
                parameters.NextReelHasAnticipatedIcon,
                parameters.PrevReelWasAnticipated,
                _slot118AnticipationHelper.CustomGameConfig,
                _slot118AnticipationHelper.GetIconSetWithAnticipationIndex(reel)
            );
            return reelStopAction;
        }

        private int GetLandingDelayForReel(int engineIndex, int reelIndex)
        {
            // Takes the longest delay any animator needs for this reel. An empty animator list
            // makes Enumerable.Max throw InvalidOperationException.
            return _landingAnimators.Max(x => x.GetDelayForReel(engineIndex, reelIndex));
        }

        protected override void CalculateSpinStopDelays()
        {
            // The base delays must exist first, because the loop below only raises them and never
            // lowers them. Example: a base delay of 300 with a landing delay of 500 becomes 500,
            // while a landing delay of 200 leaves it at 300.
            base.CalculateSpinStopDelays();
            for (var reel = 0; reel < Engine.ReelConfig.ReelCount; reel++)
            {
                var landingDelay = GetLandingDelayForReel(_engineIndex, reel);
                var stopParameters = ReelStopParamsList[reel];
                if (landingDelay > stopParameters.Delay)
                {
                    stopParameters.Delay = landingDelay;
                }
            }
        }
    }
}
