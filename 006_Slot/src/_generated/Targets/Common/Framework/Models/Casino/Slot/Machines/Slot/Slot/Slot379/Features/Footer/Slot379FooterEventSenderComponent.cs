/*
 * Slot379 variant of the Slot355 footer event sender that sends the win message at two points:
 * when a regular spin exits and when the stop state is entered. The unsubscribe override detaches
 * the same two handlers.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.States;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot355.Features;

namespace TelmeRia.Slot.Slot.Slot379.Features.Footer
{
    public class Slot379FooterEventSenderComponent : Slot355FooterEventSenderComponent
    {
        protected override void SubscribeWinAmount()
        {
            GameStateMachine.RegularSpin.ParamedExited += SendWinMessage;
            GameStateMachine.Stop.ParamedEntered += SendWinMessage;
        }
        
        protected override void UnSubscribeWinAmount()
        {
            GameStateMachine.RegularSpin.ParamedExited -= SendWinMessage;
            GameStateMachine.Stop.ParamedEntered -= SendWinMessage;
        }
    }
}
