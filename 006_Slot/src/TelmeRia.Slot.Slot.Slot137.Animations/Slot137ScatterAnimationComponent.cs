/*
 * Builds the scatter-spin animations for the multi-engine slot: the scatter win-line sequence and
 * the stop action for each engine. The anticipation sound is cached in Initialize and passed to
 * every stop action. The landing animators process the response before those actions are built,
 * since all of them share the same animator list.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot137.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot137.Animations
{
    internal class Slot137ScatterAnimationComponent
        : MultiEngineScatterAnimationComponent
    {
        private readonly IAnimMultiReelEngine _animMultiReelEngine;
        private readonly IList<ILandingAnimator> _landingAnimators;

        private SoundPlayerNode _anticipationSound;

        public Slot137ScatterAnimationComponent(
            IAnimMultiReelEngine animMultiReelEngine,
            IList<ILandingAnimator> landingAnimators
        )
        {
            _animMultiReelEngine = animMultiReelEngine;
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
        }

        /// <summary>
        /// Enables the animation engine and plays the scatter lines with the regular spin config,
        /// the regular win and start-spin sounds, and the indexes of all scatter icons. It then
        /// disables the engine.
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            return new SeriesAction(
                _animMultiReelEngine.EnableAnimEngine,
                new Slot137ScatterLineAction(
                        MachineEnvironment.ReelEngine,
                        response.ViewReels,
                        response.WinLines,
                        MachineEnvironment.LineModel,
                        MachineEnvironment.LineRenderObject,
                        GetRegularSpinConfig(),
                        "repeated",
                        GetRegularSoundModel().GetWinSound(),
                        GetRegularSoundModel().GetStartSpinSound(),
                        MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()
                    ),
                _animMultiReelEngine.DisableAnimEngine
            );
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Must come before the factory calls, because every stop action shares this animator
            // list.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // Factory for one engine: the spin config comes from the slot state and that engine's
            // config, together with its own sub view reels and anticipator. The utility combines
            // the results into one parallel action with anticipation.
            AbstractIntervalAction slotStopActionFactory(int i)
            {
                return new Slot137SlotStopAction(
                        i,
                        _reelEngines[i],
                        _responseHolder.SubViewReels[i],
                        MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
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
