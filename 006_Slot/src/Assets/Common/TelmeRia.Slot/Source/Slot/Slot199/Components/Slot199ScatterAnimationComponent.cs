/*
 * Builds the stop animation for all reel engines with landing animations and anticipation. For
 * each engine it creates a sequential stop action that has the engine's view reels, spin config,
 * anticipation config and anticipator. All engines share the same landing animator list and a
 * single anticipation sound. That sound is found by id in the sound scene during Initialize, so
 * Initialize must run before any stop action is created.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.Components
{
    internal class Slot199ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly IList<ILandingAnimator> _landingAnimators;
        private SoundPlayerNode _anticipationSound;
        
        public Slot199ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            
            // One sound node, built from the fixed pair 0 and 1, is used for every engine, not one
            // per engine.
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>(string.Format("anticipationSound_{0}_{1}", 0, 1))
                .ExtractSound();
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // The landing animators get the stop response before the stop actions are built, so
            // the actions see the prepared animators.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            // The index i picks the engine, its view reels, its config and its anticipator, so
            // these collections must be aligned by engine index.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines,
                _gameConfigs,
                i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    ((GameEnvironment)MachineEnvironment).AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    anticipationSound: _anticipationSound
                ));
        }
    }
}
