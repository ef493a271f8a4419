/*
 * Reuses slot 190's respin free-spin animation component unchanged for slot 248, passing the state
 * machine and landing animators straight to its base.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot190.Animations;

namespace TelmeRia.Slot.Slot.Slot248
{
    class Slot248RespinFreeSpinAnimationComponent : Slot190RespinFreeSpinAnimationComponent
    {
        public Slot248RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, 
            IList<Components.LandingAnimator.ILandingAnimator> landingAnimators) : base(stateMachine, landingAnimators) { }
        
    }
}
