/*
 * Reuses another slot's multi-engine respin animation component and exposes its respin start
 * animation through ISlot252SlotActionProvider.
 */
using System.Collections.Generic;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot218;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot252.Animations
{
    class Slot252RespinFreeSpinAnimationComponent : Slot218MultiEngineRespinFreeSpinAnimationComponent, ISlot252SlotActionProvider
    {
        public Slot252RespinFreeSpinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, IList<ILandingAnimator> landingAnimators) : base(stateMachine, landingAnimators)
        {
        }

        public AbstractIntervalAction GetStartRespinAction()
        {
            // The action is built from the current response on each call, so it reflects the
            // response at the time it is requested.
            return RespinsToMakeRequestAnimation(CurrentResponse);
        }
    }
}
