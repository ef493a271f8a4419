/*
 * Builds the reel-stop animation for a spin across all reel engines. GetAction first hands the
 * stop taken from the game state machine to the landing animators, then builds one stop action per
 * engine and runs them in parallel. For each engine, the action plays the reel stop sound and
 * stops every reel on the symbols held in the response holder, with a continue delay after each
 * reel. It then replaces the top tapes, waits ReelsStopDelay and waits for the slot to stop. The
 * stop-sound fade is appended only outside autospins.
 */
using System.Collections.Generic;
using TelmeRia.Core;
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
using TelmeRia.Slot.Slot.Slot376.Icons;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot376.ActionProviders
{
    public class Slot376RegularSlotStopActionProvider : ISlotActionProvider
    {
        public const int ReelsStopDelay = 500;

        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IGameStateMachine<SpinResponse> _gameStateMachine;
        private readonly Slot376TopTapesReplacer _topTapesReplacer;

        public Slot376RegularSlotStopActionProvider(IReelSoundModel soundModel,
                                        IMultiReelEngine multiReelEngine,
                                        IMultiEngineResponseHolder responseHolder,
                                        IList<ILandingAnimator> landingAnimators,
                                        IMultiGameConfig multiGameConfig,
                                        ISlotStateProvider slotStateProvider,
                                        IGameStateMachine<SpinResponse> gameStateMachine,
                                        Slot376TopTapesReplacer topTapesReplacer)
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
            // This runs as soon as GetAction is called, while the action is being built and not
            // when it plays, so the animators hold the stop data before any reel lands.
            BaseLandingAnimator.ProcessResponse(_gameStateMachine.GetStop(), _landingAnimators);
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, GetSlotStopAction);
        }

        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // engineIndex selects from ReelEngines, SubViewReels and GameConfigs alike, so each
            // needs an entry for every engine; for example, reel 2 of engine 1 stops on
            // SubViewReels[1][2].
            var b = new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Synced)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb.AddReelStop(_responseHolder.SubViewReels[engineIndex][reelIndex])
                    .AddDelay(_multiGameConfig.GameConfigs[engineIndex].RegularSpinConfig.ContinueDuration), BuildType.Synced)
                .AddCustom(new FuncIntervalAction(() => _topTapesReplacer.ReplaceTopTapes(), true))
                .AddDelay(ReelsStopDelay)
                .AddWaitSlotStop();

            // During autospins the stop sound is left unfaded.
            if (!_slotStateProvider.IsAutospins)
            {
                b.AddFadeSlotStopSound();
            }

            return b.Build();
        }
    }
}
