/*
 * Builds the regular-spin animations for Slot112. The engine at position 4 is left out of the
 * rotating engines. The scatter transition builds its line animation from the current Stop
 * response only when it is needed. Line animations switch the anim reel engine on before the win
 * display and off after it, while the autospin version only switches it off. Stopping runs a
 * Slot112SlotStopAction per engine in parallel, with each engine's spin config chosen from the
 * slot state.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Linq;
using System.Collections.ObjectModel;

namespace TelmeRia.Slot.Slot.Slot112.Animations
{
    class Slot112RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly Slot112AnimReelEngineComponent _animReelEngineComponent;

        public Slot112RegularSpinAnimationComponent(Slot112AnimReelEngineComponent animReelEngineComponent)
        {
            _animReelEngineComponent = animReelEngineComponent;
        }

        /// <summary>
        /// Filled in Initialize; RotationReelEngines returns null before then.
        /// </summary>
        private ReadOnlyCollection<ReelEngine> _rotationEngines;

        public override void Initialize()
        {
            base.Initialize();

            // Drops the engine by position, not by identity: with six engines the list keeps
            // indices 0, 1, 2, 3 and 5, and with four or fewer engines nothing is dropped.
            _rotationEngines = new ReadOnlyCollection<ReelEngine>(_reelEngines.Where((t, i) => i != 4).ToList());

            // A lazy factory, so the animation uses the Stop state's response from the moment the
            // transition runs rather than the one present during Initialize.
            GameStateMachine.StopToScatter.SetLazyAnimation(() => CreateLineAnimation(GameStateMachine.Stop.CurrentResponse, GetRegularSoundModel()));//update animation by response
        }

        protected override ReadOnlyCollection<ReelEngine> RotationReelEngines
        {
            get { return _rotationEngines; }
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var lineAction = new RegularSpinLineAction(
                MachineEnvironment.ReelEngine,
                response.ViewReels,
                response.WinLines,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                GetRegularSpinConfig(),
                "repeated",
                _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes,
                soundModelFactory.GetWinSound());

            // EnableAnimEngine runs first and DisableAnimEngine last, so the anim engine is active
            // only while the line action plays.
            return new SeriesAction(_animReelEngineComponent.EnableAnimEngine, lineAction, _animReelEngineComponent.DisableAnimEngine);
        }

        /// <summary>
        /// Autospin line wins use the free-spin config and skip the enable step, so they rely on
        /// the anim engine being enabled elsewhere if it is needed.
        /// </summary>
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new SeriesAction(
                new AutoSpinLineAction(
                    MachineEnvironment.ReelEngine,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    MachineEnvironment.GameConfig.FreeSpinConfig,
                    soundModelFactory.GetWinSound()
                ), _animReelEngineComponent.DisableAnimEngine
            );
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            Func<int, AbstractIntervalAction> fill = (i) =>
            {
                // Chosen per engine from the slot state and that engine's own game config, so
                // engines can stop with different configs in the same spin.
                var spinConfig = MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]);

                return new Slot112SlotStopAction(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    spinConfig,
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i]);
            };

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, fill);
        }
    }
}
