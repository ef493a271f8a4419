/*
 * Builds the base-game spin animations for the multi-engine slot: a stop action for each engine,
 * and win-line sequences that turn the animation engine on before the lines and off after them.
 * Initialize narrows the set of engines the base class rotates, caches the anticipation sound, and
 * registers a line animation for the stop-to-scatter transition that is built only when needed.
 * The landing animators process each response before the stop actions that share them are created.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.Components;

namespace TelmeRia.Slot.Slot.Slot137.Animations
{
    internal class Slot137RegularSpinAnimationComponent
        : MultiEngineRegularSpinAnimationComponent
    {
        protected readonly IAnimMultiReelEngine AnimMultiReelEngine;
        private readonly IList<ILandingAnimator> _landingAnimators;

        /// <summary>
        /// Every reel engine except the one at index 4. It is filled in Initialize and given to the
        /// base class through RotationReelEngines.
        /// </summary>
        private ReadOnlyCollection<ReelEngine> _rotationEngines;
        private SoundPlayerNode _anticipationSound;

        protected override ReadOnlyCollection<ReelEngine> RotationReelEngines => _rotationEngines;

        public Slot137RegularSpinAnimationComponent(
            IAnimMultiReelEngine animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators
            )
        {
            AnimMultiReelEngine = animMultiReelEngine;
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The index filter keeps engines 0 to 3 and 5 onward, so with six engines the list
            // holds five. The excluded index is fixed in code, not read from config.
            _rotationEngines = _reelEngines
                .Where((t, i) => i != 4)
                .ToList()
                .AsReadOnly();

            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").ExtractSound();

            // The lambda reads Stop's current response when the transition runs, not when it is
            // registered.
            GameStateMachine.StopToScatter.SetLazyAnimation(() =>
                CreateLineAnimation(GameStateMachine.Stop.CurrentResponse, GetRegularSoundModel()));
        }

        /// <summary>
        /// Runs in series: the animation engine is enabled, the win lines play with the base
        /// class's wild, bonus and scatter icon indexes, then the animation engine is disabled.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            var lineAction = new Slot137RegularSpinLineAction(MachineEnvironment.ReelEngine,
                response.ViewReels,
                response.WinLines,
                MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject,
                GetRegularSpinConfig(),
                "repeated",
                _wildsIconsIndexes,
                _bonusIconsIndexes,
                _scatterIconsIndexes,
                soundModelFactory.GetWinSound());

            return new SeriesAction(
                AnimMultiReelEngine.EnableAnimEngine,
                lineAction,
                AnimMultiReelEngine.DisableAnimEngine
            );
        }

        /// <summary>
        /// Auto-spin lines use the free-spin config. They do not enable the animation engine first;
        /// they only disable it afterwards.
        /// </summary>
        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new SeriesAction(
                new AutoSpinLineAction(MachineEnvironment.ReelEngine,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    MachineEnvironment.GameConfig.FreeSpinConfig,
                    soundModelFactory.GetWinSound()),
                AnimMultiReelEngine.DisableAnimEngine);
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Must run before the factory below, because every stop action gets this same animator
            // list.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            AbstractIntervalAction slotStopActionFactory(int i)
            {
                // Picks each engine's spin config from the current slot state, where the free-spin
                // component always uses FreeSpinConfig.
                var spinConfig = MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]);
                return new Slot137SlotStopAction(
                        i,
                        _reelEngines[i],
                        _responseHolder.SubViewReels[i],
                        spinConfig,
                        _gameConfigs[i].AnticipationConfig,
                        GetRegularSoundModel(),
                        MachineEnvironment.AnticipatorActivator[i],
                        _landingAnimators,
                        true,
                        _anticipationSound);
            }
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, slotStopActionFactory);
        }
    }
}
