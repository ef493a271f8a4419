/*
 * Builds the regular-spin animations for Slot125 across several reel engines. It adds landing
 * animators to the reel-stop action and keeps a handle on the line animation so that animation can
 * be ended early. Subscribe registers the component on the machine's event aggregator, so a
 * ReelIconsChanged event ends whatever line animation CreateLineAnimation stored last. The stop
 * action moves the shared landing animators to the Stop state, then builds one anticipated stop
 * action per engine through the series helper. A vertical origin shift is applied only to engine
 * 0.
 */
using System;
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot125.Animations
{
    internal class Slot125RegularSpinAnimationComponent : MultiEngineScaleRegularSpinAnimationComponent,
                                                          IListener<Slot125Events.ReelIconsChanged>
    {
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot125RegularSpinAnimationComponent(IList<ILandingAnimator> landingAnimators)
        {
            _landingAnimators = landingAnimators;
        }

        /// <summary>
        /// Holds only the most recent line animation. It is replaced on each CreateLineAnimation
        /// call and cleared only by ReelIconsChanged.
        /// </summary>
        private AbstractIntervalAction _scaleAction;

        public override void Subscribe()
        {
            base.Subscribe();
            // Registered after base subscription and removed before base unsubscription, so this
            // listener is active only while the base is subscribed.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot125Events.ReelIconsChanged e)
        {
            // Clearing after End means a second ReelIconsChanged does nothing until a new line
            // animation is created. With no line animation yet, the event is ignored.
            if (_scaleAction != null)
            {
                _scaleAction.End();
                _scaleAction = null;
            }
        }

        protected override Vector2D GetOriginShift(AbstractNode holder, int engineIndex)
        {
            // Every engine except index 0 keeps its origin unchanged.
            if (engineIndex != 0)
            {
                return Vector2D.Zero;
            }
            
            // Shifts engine 0 along y by the holder's full height. For example, a holder 300 units
            // tall gives (0, 300).
            return new Vector2D(0, holder.BoundingRect.Height);
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response,
                                                                      IReelSoundModel soundModelFactory)
        {
            // The base animation is returned unchanged, and only its reference is kept so the
            // event handler can end it.
            var scaleAction = base.CreateLineAnimation(response, soundModelFactory);
            _scaleAction = scaleAction;

            return _scaleAction;
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // The animators enter the Stop state before any per-engine stop action receives the
            // list.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            // Each collection is indexed by the engine index i the helper passes in, and the spin
            // config is chosen from slot state for each engine.
            var regularAction = MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(
                _reelEngines,
                _gameConfigs,
                i => new SequentialAnticipatedSlotStopActionWithLandingAnimation(i,
                                                                                 _reelEngines[i],
                                                                                 _responseHolder.SubViewReels[i],
                                                                                 MultiEngineUtils.GetSpinConfig(
                                                                                     _slotState,
                                                                                     _gameConfigs[i]),
                                                                                 _gameConfigs[i].AnticipationConfig,
                                                                                 GetRegularSoundModel(),
                                                                                 MachineEnvironment.AnticipatorActivator[i],
                                                                                 _landingAnimators,
                                                                                 true));

            return regularAction;
        }       
    }
}
