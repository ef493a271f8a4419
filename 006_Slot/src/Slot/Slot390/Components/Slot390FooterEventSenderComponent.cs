/*
 * Footer event sender that keeps the re-spin footer behaviour of its base class but overrides
 * SendWinMessage with an empty body, so no win message is sent from this class.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot390.Components
{
    public class Slot390FooterEventSenderComponent : ReSpinsFooterEventSenderComponent
    {
        public Slot390FooterEventSenderComponent(IGameStateMachine gameStateMachine) : base(gameStateMachine)
        {
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            
        }
    }
}
