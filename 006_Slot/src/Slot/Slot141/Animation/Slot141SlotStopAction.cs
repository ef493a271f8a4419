/*
 * Builds the stop sequence for one engine of a multi-engine slot, as a series of delays, reel
 * stops and sound actions. Engine 0 waits an extra configured delay when the reel finder reports
 * any reels for icon id 15. Each reel's stop delay is raised to the jackpot anticipation delay
 * when a jackpot icon sits on the reel just before it, including the last reel of the previous
 * engine. The delay is also raised to the largest landing-animator delay. Only the last rotating
 * engine waits for the whole slot to stop and ends the acceleration and start-spin sounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Jackpot.Helper;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot141.WildReel;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Slots.Common.Utils;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot141.Animation
{
    internal class Slot141SlotStopAction : SlotStopAction
    {
        private readonly int _engineIndex;
        private readonly IReadOnlyList<ReelEngine> _engines;
        private readonly MultiEngineResponseHolder _responseHolder;
        private readonly Slot141Config _slotConfig;

        private readonly IMultiIconsJackpotHelper _jackpotHelper;
        private readonly IReelFinder _reelFinder;

        private readonly bool _isLastRotationEngine;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot141SlotStopAction(IReadOnlyList<ReelEngine> engines, int engineIndex,
            MultiEngineResponseHolder responseHolder, List<List<int>> viewReels, ISpinConfig spinConfig,
            IAnticipationConfig anticipationConfig, IReelSoundModel sounds, IReelAnimationActivator anticipatorActivator,
            Slot141Config slotConfig,
            IMultiIconsJackpotHelper jackpotHelper, IReelFinder reelFinder, IList<ILandingAnimator> landingAnimators)
            : base(engines[engineIndex], viewReels, spinConfig, anticipationConfig, sounds, anticipatorActivator)
        {
            _engines = engines;
            _engineIndex = engineIndex;
            _responseHolder = responseHolder;
            _slotConfig = slotConfig;
            _jackpotHelper = jackpotHelper;
            _reelFinder = reelFinder;
            _landingAnimators = landingAnimators;

            _isLastRotationEngine = MultiEngineUtils.IsLastRotationEngine(engines, engineIndex);
        }

        protected override AbstractIntervalAction Build()
        {
            // These are reset on every build, with one entry per anticipation icon, so state from
            // an earlier spin does not carry over.
            IsLocked = new bool[AnticipationConfig.AnticipationIcons.Length];
            AllAttempts = new int[AnticipationConfig.AnticipationIcons.Length];

            var actions = new List<AbstractIntervalAction>();

            var wildReels = _reelFinder.FindReels(TypeExtensions.ConvertToArray(new[] {15}));

            // Only the first engine gets this delay, so every later engine, which stops after it,
            // is delayed as well.
            if (_engineIndex == 0 && wildReels.Count > 0)
            {
                actions.Add(new EmptyIntervalAction(_slotConfig.WildReelStopDelay));
            }

            actions.Add(new ReelStopSoundAction(Engine, Sounds.GetStopReelSound()));

            for (var i = 0; i < Engine.ReelConfig.ReelCount; i++)
            {
                var parameters = CollectParams(i);
                actions.Add(CreateReelStopAction(i, parameters));
                // Each reel's stop is followed by the action that turns its anticipator off, so
                // the anticipator runs until that reel lands.
                actions.Add(parameters.DisableAnticipatorAction);
            }

            if (_isLastRotationEngine)
            {
                if (_jackpotHelper.IsJackpotIconOnLastReel(ViewReels))
                {
                    // Duration is given in milliseconds here, while WildReelStopDelay above is
                    // passed through the constructor.
                    actions.Add(new EmptyIntervalAction(0f) {DurationInMilliseconds = _slotConfig.SlotAfterStopDelay});
                }

                actions.Add(new WaitForSlotStop(Engine));
                actions.Add(new StopSoundAction(Sounds.GetReelAccelerationSound()));
                actions.Add(new FadeStopSoundAction(Sounds.GetStartSpinSound()));
            }

            return new SeriesAction(actions);
        }

        protected override AbstractIntervalAction CreateReelStopAction(int reel, ReelStopParams parameters)
        {
            // The && operators bind tighter than ||, so the jackpot delay applies when the
            // previous engine's last reel holds a jackpot icon (for reel 0), or when reel - 1 of
            // this engine does.
            var jackpotDelay = IsJackpotInPreviousEngine(reel) || reel != 0 && _jackpotHelper.IsJackpotIconOnReel(ViewReels, reel - 1)
                ? _slotConfig.JackpotAnticipationReelStopDelay
                : parameters.Delay;

            var landingDelay = GetLandingDelayForReel(_engineIndex, reel);

            // The larger delay wins; for example, a jackpot delay of 500 and a landing delay of
            // 800 give 800.
            var delay = Math.Max(jackpotDelay, landingDelay);

            return new SingleReelStopAction(Engine, reel, ViewReels[reel], delay, parameters.ShowAnticipator,
                AnticipationConfig, parameters.AddAccelerationFromNextReel, Sounds, AnticipatorActivator);
        }

        private bool IsJackpotInPreviousEngine(int reel)
        {
            // Only reel 0 of an engine other than engine 0 looks back, at the last reel of the
            // previous engine's view.
            return reel == 0 && _engineIndex != 0 && _jackpotHelper.IsJackpotIconOnReel(_responseHolder.SubViewReels[_engineIndex - 1], _engines[_engineIndex - 1].ReelConfig.ReelCount - 1);
        }

        private int GetLandingDelayForReel(int engineIndex, int reelIndex)
        {
            // Takes the largest delay any landing animator asks for; LINQ Max throws on an empty
            // list, so at least one animator is required.
            return _landingAnimators.Max(x => x.GetDelayForReel(engineIndex, reelIndex));
        }
    }
}
