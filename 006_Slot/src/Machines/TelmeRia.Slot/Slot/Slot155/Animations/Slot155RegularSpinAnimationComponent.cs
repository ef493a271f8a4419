/*
 * Regular-spin animations for a multi-engine N-ways slot. Each win-line animation runs between
 * enabling and disabling the anim reel engine. Initialize collects the rotation engines, loads the
 * anticipation sound and registers the StopToScatter animation lazily. Reel stops give landing
 * animators the stop response first, then build one stop action per engine and combine them
 * through MultiEngineUtils.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.Actions.NoWinLines.Actions;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.NWays;
using TelmeRia.Slot.Slot.Slot155.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;

namespace TelmeRia.Slot.Slot.Slot155.Animations
{
    internal class Slot155RegularSpinAnimationComponent : MultiEngineNWaysRegularSpinAnimationComponent
    {
        private readonly AnimMultiReelEngineComponent _animMultiReelEngineComponent;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private ReadOnlyCollection<ReelEngine> _rotationEngines;
        private SoundPlayerNode _anticipationSound;

        public Slot155RegularSpinAnimationComponent(AnimMultiReelEngineComponent animMultiReelEngineComponent,
                                                    IList<ILandingAnimator> landingAnimators)
        {
            _animMultiReelEngineComponent = animMultiReelEngineComponent;
            _landingAnimators = landingAnimators;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // Every reel engine except index 4; with six engines this keeps indices 0, 1, 2, 3 and
            // 5. RotationReelEngines exposes this list.
            _rotationEngines =
                new ReadOnlyCollection<ReelEngine>(_reelEngines.Where((t, i) => i != 4).ToList());
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
            // Lazy, so the Stop response and sound model are read when the StopToScatter animation
            // is built, not during Initialize.
            StateMachineExtensions.SetLazyAnimation(
                GameStateMachine.StopToScatter,
                () => CreateLineAnimation(GameStateMachine.Stop.CurrentResponse, GetRegularSoundModel())
            );
        }

        protected override ReadOnlyCollection<ReelEngine> RotationReelEngines => _rotationEngines;

        /// <summary>
        /// Series order: enable the anim engine, play the Slot155 line action with the "repeated"
        /// animation and the wild, bonus and scatter indexes, then disable the anim engine.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, TelmeRia.Core.Sounds.IReelSoundModel soundModelFactory)
        {
            var line = new Slot155RegularSpinLineAction(
                MachineEnvironment.ReelEngine,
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
                _animMultiReelEngineComponent.EnableAnimEngine,
                line,
                _animMultiReelEngineComponent.DisableAnimEngine
            );
        }

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, TelmeRia.Core.Sounds.IReelSoundModel soundModelFactory)
        {
            // The first auto spin after a respin run (previous count above zero, current count
            // zero) gets a zero-length action; no line animation plays and the anim engine is not
            // disabled here.
            if (GameStateMachine.Stop.PreviousResponse.ReSpinCount > 0 && response.ReSpinCount == 0)
                return new Monosyne.Actions.Interval.EmptyIntervalAction(0);

            // The anim engine is only disabled here, never enabled, after the auto-spin no-win
            // line action.
            return new SeriesAction(
                new AutoSpinNoWinLineAction(
                    MachineEnvironment.ReelEngine,
                    response.ViewReels, response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    MachineEnvironment.GameConfig.FreeSpinConfig,
                    soundModelFactory.GetWinSound(),
                    FsSound
                ),
                _animMultiReelEngineComponent.DisableAnimEngine
            );
        }
        
        /// <summary>
        /// Landing animators receive the Stop state before any stop action is built. The factory
        /// maps an engine index to a Slot137SlotStopAction using that engine's view reels, spin
        /// config, anticipation config and anticipator.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            
            var slotStopActionFactory = new System.Func<int, AbstractIntervalAction>(
                i => new Slot137.Animations.Actions.Slot137SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    _anticipationSound
                )
            );
            
            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, slotStopActionFactory);
        }
    }
}
