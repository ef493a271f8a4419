/*
 * Builds the stop action for all reel engines in parallel. Before the action exists, the landing
 * animators are fed the stop state of the game state machine. Each engine then plays its stop
 * sound, stops every reel on its slice of the answer with a pause from its spin config, replaces
 * its top tapes, waits, and waits for the whole slot to stop. GetSpinConfig is the one virtual
 * point; the free spins provider overrides it.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot340.Reels;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The stop of a regular spin: every reel engine stops on its part of the answer, the landing animators told of the
    /// stop first, the top tapes (the row above the reels) given fake icons once the reels stopped, as slot 376's stop does.
    /// </summary>
    public class Slot340RegularStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// Public so other code can read it; used as the wait after the top tapes are replaced,
        /// before the slot-stop wait.
        /// </summary>
        public const int ReelsStopDelay = 500;

        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly Slot340TopTapesReplacer _topTapesReplacer;

        public Slot340RegularStopActionProvider(IReelSoundModel soundModel,
                                                IMultiReelEngine multiReelEngine,
                                                IMultiEngineResponseHolder responseHolder,
                                                IList<ILandingAnimator> landingAnimators,
                                                IMultiGameConfig multiGameConfig,
                                                ISlotStateProvider slotStateProvider,
                                                IGameStateMachine<SpinResponse> gameStateMachine,
                                                Slot340TopTapesReplacer topTapesReplacer)
        {
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _responseHolder = responseHolder;
            _landingAnimators = landingAnimators;
            _multiGameConfig = multiGameConfig;
            _slotStateProvider = slotStateProvider;
            _gameStateMachine = gameStateMachine;
            _topTapesReplacer = topTapesReplacer;
        }

        public AbstractIntervalAction GetAction()
        {
            // Runs each time GetAction is called, before the reels stop, so the animators are
            // prepared before any reel lands.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetSlotStopAction);
        }

        /// <summary>The spin config of the engine whose reels stop (its pause after each reel).</summary>
        protected virtual ISpinConfig GetSpinConfig(int engineIndex)
        {
            return _multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig;
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // The builder and the per-reel steps are built as BuildType.Synced; each reel stops on
            // SubViewReels[engineIndex][reelIndex], the engine's own slice of the response.
            var b = new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Synced)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                    .AddDelay(GetSpinConfig(engineIndex).ContinueDuration), BuildType.Synced)
                .AddCustom(new FuncIntervalAction(() => _topTapesReplacer.ReplaceTopTapes(engineIndex), true))
                .AddDelay(ReelsStopDelay)
                .AddWaitSlotStop();

            // During auto spins the stop sound is not faded at the end of the stop.
            if (!_slotStateProvider.IsAutospins)
            {
                b.AddFadeSlotStopSound();
            }

            return b.Build();
        }
    }
}
