/*
 * Sets up the re-spin and free-spin animations for a slot with several reel engines, giving each
 * engine its own action and running them side by side. Initialize runs base setup first and then
 * looks up one scene node per entry of _slotParams.Params. Those nodes are indexed the same way as
 * the engines and passed to the free-spin line and scatter scale actions. The stop action runs the
 * engines one after another with anticipation and landing animators. Initialize also replaces the
 * end-of-free-spins enter action with an empty one.
 */
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot326.Respin.Animations
{
    internal class Slot326ReSpinFreeSpinAnimationComponent : MultiEngineRespinFreeSpinAnimationComponent
    {
        /// <summary>
        /// One node per entry of _slotParams.Params, in index order; it is filled in Initialize and
        /// read by engine index i, so it must hold at least as many entries as _reelEngines.
        /// </summary>
        private ReadOnlyCollection<AbstractNode> _objectsToScale;
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IReelSoundModel _soundModel;
        /// <summary>
        /// The same list of landing animators is handed to every engine's stop action.
        /// </summary>
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot326ReSpinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, 
            ISlotSceneProvider sceneProvider, 
            IReelSoundModel soundModel, 
            IList<ILandingAnimator> landingAnimators) : base(stateMachine)
        {
            _sceneProvider = sceneProvider;
            _soundModel = soundModel;
            _landingAnimators = landingAnimators;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // This has to run after base.Initialize, because GetObjectsToScale reads _slotParams,
            // and before any line or scatter action is built.
            _objectsToScale = GetObjectsToScale();
            // Entering the EndOfFreeSpins state now runs an empty action in place of the one the
            // state machine had.
            GameStateMachine.EndOfFreeSpins.StateEnterAction = new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            // Builds one StartSpinAction per engine. Engine i gets its own anticipator and its own
            // anticipation and free-spin configs, and every engine uses the same start-spin sound.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new StartSpinAction(_reelEngines[i], MachineEnvironment.AnticipatorActivator[i],
                    _gameConfigs[i].AnticipationConfig, _soundModel.GetStartSpinSound(), _gameConfigs[i].FreeSpinConfig));
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse r, ISpinConfig spinConfig)
        {
            // Each engine scales its own sub win lines and view reels around the node at the same
            // index. For example, engine 1 uses SubWinLines[1], SubViewReels[1] and
            // _objectsToScale[1].
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new FreeSpinScaleAction(
                    _reelEngines[i],
                    _responseHolder.SubWinLines[i],
                    _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig,
                    _soundModel.GetWinSound(),
                    _objectsToScale[i]));
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse r)
        {
            // Scatters are picked by the IconIndex values of the engine's ScatterIcons from
            // _slotParams. The win and start sounds come from the regular sound model rather than
            // _soundModel.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new ScatterScaleAction(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _gameConfigs[i].FreeSpinConfig,
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex), _objectsToScale[i]));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig,
            IReelSoundModel soundModel)
        {
            // The soundModel parameter goes unused. Each engine stops with the regular sound model
            // and its own spin config, which is worked out from _slotState, and the engines run as
            // an anticipation series rather than in parallel.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i], 
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), 
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true, null));
        }

        private ReadOnlyCollection<AbstractNode> GetObjectsToScale()
        {
            List<AbstractNode> objectsToScale = new List<AbstractNode>();
            for (int i = 0; i < _slotParams.Params.Count; i++)
            {
                // AnimIconHolderName is a format string filled with the parameter index. For
                // example, index 0 looks up the node named by the convention with "0" substituted.
                objectsToScale.Add(_sceneProvider.SlotScene.FindById<AbstractNode>(
                    string.Format(_slotParams.Params[i].ResourceConvention.AnimIconHolderName, i)));
            }
            
            return new ReadOnlyCollection<AbstractNode>(objectsToScale);
        }
    }
}
