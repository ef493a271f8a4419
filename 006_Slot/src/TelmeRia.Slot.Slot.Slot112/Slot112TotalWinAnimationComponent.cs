/*
 * Extends the shared total win animation for slot 112 by listening for the SilentRespin-to-Stop
 * transition. When that transition fires, it copies the current spin result's free spins amount
 * into FreeSpinsAmount.
 */
using TelmeRia.Slot.Footer;
namespace TelmeRia.Slot.Slot.Slot112;

using Core.ReelNetAPI;
using Core.BaseGame.GameStateMachine.Events;
using Core.BaseGame.GenericStateMachine;
using Footer;
using Monosyne.Events;
using Slots.Common.Scene.Resources;
using SlotCommon;
using Transitions;

internal class Slot112TotalWinAnimationComponent : TotalWinAnimationComponent
{
    private readonly IGameStateMachine<SpinResponse> _stateMachine;

    /// <summary>
    /// The state machine is needed only to find the SilentRespin-to-Stop transition.
    /// </summary>
    public Slot112TotalWinAnimationComponent(IGameStateMachine<SpinResponse> stateMachine, FooterComponent footerComponent,
        IFaceliftFeatureChecker faceliftFeatureChecker)
        : base(footerComponent, faceliftFeatureChecker)
    {
        _stateMachine = stateMachine;
    }

    public override void Subscribe()
    {
        base.Subscribe();

        // The transition is found by state names; Unsubscribe must use the same names to remove
        // the handler.
        _stateMachine.GetTransition<SilentRespinToStop<SpinResponse>>("SilentRespin", "Stop").Triggered += OnSilentRespinToStopTriggered;
    }

    public override void Unsubscribe() 
    {
        if (_stateMachine != null)
            _stateMachine.GetTransition<SilentRespinToStop<SpinResponse>>("SilentRespin", "Stop").Triggered -= OnSilentRespinToStopTriggered;

        base.Unsubscribe();
    }

    private void OnSilentRespinToStopTriggered(Event obj)
    {
        // The amount is cast to long, and nothing changes while there is no spin result.
        if (SpinResult != null)
            FreeSpinsAmount = (long)SpinResult.freeSpinsAmount;
    }
}
