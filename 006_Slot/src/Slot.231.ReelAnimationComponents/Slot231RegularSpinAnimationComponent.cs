/*
 * Builds the Slot 231 regular-spin animations. Each reel engine gets a Slot196 stop action, and
 * these run as an anticipated series with landing animators and the "anticipationStart" sound.
 * Initialize also sets up the line animation for the stop-to-scatter transition lazily, so that it
 * uses whatever response is current when that transition runs.
 */
using TelmeRia.Core;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Slot.Slot196.Animations;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents
{
    internal class Slot231RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        protected readonly IList<ILandingAnimator> LandingAnimators;
        protected SoundPlayerNode AnticipationSound;

        public Slot231RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            LandingAnimators = landingAnimators;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            AnticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart")
                .ExtractSound();
            
            // The lambda reads Stop.CurrentResponse only when the animation is needed, not during
            // Initialize, when no spin result exists yet.
            GameStateMachine.StopToScatter.SetLazyAnimation(() =>CreateLineAnimation(GameStateMachine.Stop.CurrentResponse,GetRegularSoundModel()));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // The landing animators are given the Stop state before the stop actions that use them
            // are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, LandingAnimators);
            // Engine index i selects the engine, its view reels and its game config. Every engine
            // shares the same landing animators and the same anticipation sound.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new Slot196SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    LandingAnimators,
                    true,
                    AnticipationSound)
            );
        }
    }
}
