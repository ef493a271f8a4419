using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.MultiEngine.Actions.Lines
{
    /// <summary>
    /// The free spin animations of a slot of several reel engines: every engine starts, stops on its part of the
    /// response and shows its own win and scatter lines.
    /// </summary>
    public class MultiEngineFreeSpinAnimationComponent : FreeSpinAnimationComponent
    {
        protected ReadOnlyCollection<ReelEngine> _reelEngines;
        protected ReadOnlyCollection<IGameConfig> _gameConfigs;
        protected ReadOnlyCollection<IReelsLinesObject> _linesRenderObjects;
        protected MultiEngineResponseHolder _responseHolder;
        protected MultiEngineSlotParams _slotParams;
        /// <summary>The wild activator of each engine (the slot's multi-engine wild activator component makes them).</summary>
        protected ReadOnlyCollection<IReelAnimationActivator> _wildAnimationActivators;

        public MultiEngineFreeSpinAnimationComponent()
        {
        }

        /// <summary>A machine that hands in its response holder: the engines' parts of the response are read from it.</summary>
        public MultiEngineFreeSpinAnimationComponent(IMultiEngineResponseHolder responseHolder)
        {
            _responseHolder = responseHolder as MultiEngineResponseHolder;
        }

        public override void Initialize()
        {
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngines = environment.MultiReelEngines.ReelEngines;
            _gameConfigs = environment.MultiGameConfigs;
            _linesRenderObjects = environment.MultiLinesRenderObjects;
            _responseHolder = _responseHolder ?? environment.MultiResponseHolder;
            _slotParams = environment.MultiSlotParams;
            _wildAnimationActivators = environment.MultiEngineWildActivators;

            base.Initialize();
        }

        /// <summary>As the free spins begin: waiting for every engine's reels to stop.</summary>
        protected override AbstractIntervalAction GetBeginFreeSpinsEnterAction() =>
            MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new WaitForSlotStop(_reelEngines[i]));

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new StartSpinAction(_reelEngines[i], MachineEnvironment.AnticipatorActivator?[i], _gameConfigs[i].AnticipationConfig,
                    MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(), _gameConfigs[i].FreeSpinConfig));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response, ISpinConfig spinConfig, IReelSoundModel soundModel)
        {
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopAction(_reelEngines[i], _responseHolder.SubViewReels[i],
                    _gameConfigs[i].FreeSpinConfig, _gameConfigs[i].AnticipationConfig, soundModel, MachineEnvironment.AnticipatorActivator?[i]));
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                // an engine beyond the slot params' line models (320's one, for its regular engine) has no lines of its own
                new FreeSpinLineAction(_reelEngines[i], _responseHolder.SubWinLines[i], _slotParams.MultiLineModels?.ElementAtOrDefault(i),
                    _linesRenderObjects?[i], _gameConfigs[i].FreeSpinConfig, MachineEnvironment.FreeSpinSoundModel.GetWinSound()));
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new ScatterLineAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels?.ElementAtOrDefault(i), _linesRenderObjects?[i], _gameConfigs[i].FreeSpinConfig, "repeated",
                    MachineEnvironment.FreeSpinSoundModel.GetWinSound(), MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));
        }
    }
}
