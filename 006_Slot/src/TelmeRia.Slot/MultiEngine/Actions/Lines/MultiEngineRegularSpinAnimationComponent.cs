/*
 * Runs the regular spin as one action per reel engine: start spin, anticipated stop, win lines and
 * auto-spin lines. Initialize caches each engine's reel engine, game config, line renderer and
 * slot params, along with the shared response holder. It also turns each engine's wild, bonus and
 * scatter icons into index lists once. A subclass can narrow which engines start spinning through
 * RotationReelEngines. The wait, stop and line actions still cover every engine and index all
 * cached collections by the same engine index.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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
using TelmeRia.Core;

namespace TelmeRia.Slot.MultiEngine.Actions.Lines
{
    /// <summary>
    /// The regular spin animations of a slot of several reel engines: every engine starts, stops on its part of the
    /// response and shows its own win lines.
    /// </summary>
    public class MultiEngineRegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        protected ReadOnlyCollection<ReelEngine> _reelEngines;
        protected ReadOnlyCollection<IGameConfig> _gameConfigs;
        protected ReadOnlyCollection<IReelsLinesObject> _linesRenderObjects;
        protected MultiEngineResponseHolder _responseHolder;
        protected MultiEngineSlotParams _slotParams;
        /// <summary>The wild activator of each engine (the slot's multi-engine wild activator component makes them).</summary>
        protected ReadOnlyCollection<IReelAnimationActivator> _wildAnimationActivators;
        /// <summary>
        /// These hold one list of icon indexes per entry of the slot params, built once in
        /// Initialize. The line actions index them by engine, so the params need an entry for every
        /// engine.
        /// </summary>
        protected List<int>[] _multiWildsIndexes;
        protected List<int>[] _multiBonusIndexes;
        protected List<int>[] _multiScattersIndexes;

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
            _wildAnimationActivators = environment.MultiEngineWildActivators;
            // Built here once and reused by every line animation, rather than selected from the
            // params on each spin.
            _multiWildsIndexes = _slotParams.Params.Select(engineParams => engineParams.WildIcons.Select(icon => icon.IconIndex).ToList()).ToArray();
            _multiBonusIndexes = _slotParams.Params.Select(engineParams => engineParams.BonusIcons.Select(icon => icon.IconIndex).ToList()).ToArray();
            _multiScattersIndexes = _slotParams.Params.Select(engineParams => engineParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()).ToArray();

            base.Initialize();
        }

        /// <summary>The engines that spin; all of them unless a slot keeps some still.</summary>
        protected virtual ReadOnlyCollection<ReelEngine> RotationReelEngines => _reelEngines;

        /// <summary>
        /// This waits on every engine, including any that RotationReelEngines leaves out of the
        /// spin.
        /// </summary>
        protected override AbstractIntervalAction WaitSlotAction =>
            MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new WaitForSlotStop(_reelEngines[i]));

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            var rotationEngines = RotationReelEngines;
            return MultiEngineUtils.CreateAllEnginesParallelAction(rotationEngines, i =>
            {
                // i counts only the spinning engines, so it is mapped back to the engine's place
                // in _reelEngines for its anticipator and game config. For example, with engines 1
                // and 2 spinning, i = 0 gives engineIndex 1. An engine missing from _reelEngines
                // gives -1, and the indexing then fails.
                var engineIndex = _reelEngines.IndexOf(rotationEngines[i]);
                return new StartSpinAction(rotationEngines[i], MachineEnvironment.AnticipatorActivator?[engineIndex],
                    _gameConfigs[engineIndex].AnticipationConfig, GetRegularSoundModel().GetStartSpinSound(),
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[engineIndex]));
            });
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Engine i stops on its own sub view reels from the response holder, with the
            // slot-state spin config of its own game config.
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, i =>
                new SequentialAnticipatedSlotStopAction(_reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?[i]));
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Each engine shows its own sub win lines, using the wild, bonus and scatter indexes
            // cached for it in Initialize.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new RegularSpinLineAction(_reelEngines[i], _responseHolder.SubViewReels[i], _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels?[i], _linesRenderObjects?[i], MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated", _multiWildsIndexes[i], _multiBonusIndexes[i], _multiScattersIndexes[i], soundModelFactory.GetWinSound()));
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Auto-spin lines take each engine's free spin config, while the regular lines above
            // take the slot-state config.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new AutoSpinLineAction(_reelEngines[i], _responseHolder.SubWinLines[i], _slotParams.MultiLineModels?[i],
                    _linesRenderObjects?[i], _gameConfigs[i].FreeSpinConfig, soundModelFactory.GetWinSound()));
        }
    }
}
