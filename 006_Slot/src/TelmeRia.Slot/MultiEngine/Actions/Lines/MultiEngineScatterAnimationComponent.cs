/*
 * Turns the scatter reel stop and the scatter win lines into one action per reel engine, each
 * built from that engine's index. Initialize copies each engine's reel engine, game config, line
 * renderer, slot params and the shared response holder out of the multi-engine environment. Both
 * overrides index all of these by the same engine index, so each collection that is set must reach
 * every engine.
 */
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.MultiEngine.Actions.Lines
{
    /// <summary>
    /// The scatter animations of a slot of several reel engines: every engine stops on its part of the response and
    /// shows its own scatter win lines.
    /// </summary>
    public class MultiEngineScatterAnimationComponent : ScatterAnimationComponent
    {
        protected ReadOnlyCollection<ReelEngine> _reelEngines;
        protected ReadOnlyCollection<IGameConfig> _gameConfigs;
        protected ReadOnlyCollection<IReelsLinesObject> _linesRenderObjects;
        protected MultiEngineResponseHolder _responseHolder;
        protected MultiEngineSlotParams _slotParams;

        public override void Initialize()
        {
            // The cast throws when the machine environment is not a multi-engine one. The fields
            // are filled before base.Initialize runs.
            var environment = (MultiEngineMachineEnvironment)MachineEnvironment;
            _reelEngines = environment.MultiReelEngines.ReelEngines;
            _gameConfigs = environment.MultiGameConfigs;
            _linesRenderObjects = environment.MultiLinesRenderObjects;
            _responseHolder = environment.MultiResponseHolder;
            _slotParams = environment.MultiSlotParams;

            base.Initialize();
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Engine i stops on its own sub view reels from the response holder, not on the
            // response passed in. It uses the slot-state spin config of its own game config, and
            // null when there is no anticipator activator.
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopAction(_reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?[i]));
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // MultiLineModels is indexed directly, so when set it needs a model for every engine.
            // The scatter icon indexes come from engine i's own params each time this is built.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new ScatterLineAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels?[i], _linesRenderObjects?[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated", GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex)));
        }
    }
}
