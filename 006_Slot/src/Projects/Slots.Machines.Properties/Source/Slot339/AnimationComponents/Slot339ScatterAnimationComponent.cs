/*
 * Animates scatter wins and the reel stop that leads into them across several reel engines. Each
 * engine shows its own scatter lines in parallel, drawn from that engine's slice of the response
 * in the response holder. The stop runs the engines in series with anticipation and landing
 * animation. It uses the anticipation sound that Initialize loads, so Initialize must come first.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot287.FreeSpins;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot339.AnimationComponents
{
    internal class Slot339ScatterAnimationComponent: MultiEngineScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly ISlotSceneProvider _sceneProvider;
        private SoundPlayerNode _anticipationSound;

        public Slot339ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators, IGameStateMachine<SpinResponse> stateMachine, ISlotSceneProvider sceneProvider)
        {
            _landingAnimators = landingAnimators;
            _stateMachine = stateMachine;
            _sceneProvider = sceneProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            _anticipationSound = _sceneProvider.SoundScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
        }

        /// <summary>
        /// Each engine i gets SubViewReels[i] and SubWinLines[i] instead of the full response,
        /// along with its own line model, render objects and scatter icon indexes.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
            => MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Slot287ScatterLineAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i], _gameConfigs[i].RegularSpinConfig,
                    "repeated",
                    GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));

        /// <summary>
        /// The landing animators receive the injected state machine's Stop state before the stop
        /// actions are built. The remaining arguments match those of the regular-spin stop.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(_stateMachine.GetStop(), _landingAnimators);
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot339SlotStopActionWithLandingAnimation(i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _slotState.GetSpinConfig(_gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    _anticipationSound, 3));
        }
    }
}
