/*
 * Attaches the begin-respins animation to both transitions out of Scatter, the one into
 * BeginRespins and the one into RespinsRecovery. The animations are set lazily, so each is built
 * from the response provider's current response when the transition runs, not at initialization.
 * Base initialization runs first, and the state machine must already hold both transitions.
 */
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components.CommonInterfaces;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot190.Animations;
using TelmeRia.Slot.Slot.Slot191.StateMachine;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using TelmeRia.Core.AnimationActivators;
using Monosyne.Actions.Interval;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions;

namespace TelmeRia.Slot.Slot.Slot191
{
    internal class Slot191RespinFreeSpinAnimationComponent : Slot190RespinFreeSpinAnimationComponent
    {
        private readonly IGameStateMachine<SpinResponse> _stateMachine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot191RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine,
            IResponseProvider<SpinResponse> responseProvider, IList<ILandingAnimator> landingAnimators) 
            : base(stateMachine, landingAnimators)
        {
            _stateMachine = stateMachine;
            _responseProvider = responseProvider;
        }

        public override void Initialize()
        {
            base.Initialize();

            _stateMachine.GetTransition<ScatterToBeginRespins<SpinResponse>>("Scatter", "BeginRespins")
                .SetLazyAnimation(() => StopToBeginRespinsAnimation(_responseProvider.Current));

            // Recovery plays the same animation as a fresh start of respins.
            _stateMachine.GetTransition<ScatterToRespinsRecovery<SpinResponse>>("Scatter", "RespinsRecovery")
                .SetLazyAnimation(() => StopToBeginRespinsAnimation(_responseProvider.Current));
        }
    }
}
