/*
 * Footer event sender that skips the base win message while the injected send-win-message
 * condition is satisfied and otherwise defers to the base behaviour.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot292
{
    public class Slot292FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly ISendWinMessageConditionProvider _sendMessageConditionProvider;

        public Slot292FooterEventSenderComponent(ISendWinMessageConditionProvider sendMessageConditionProvider)
        {
            _sendMessageConditionProvider = sendMessageConditionProvider;
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The sense is inverted: a satisfied condition blocks the message.
            if (_sendMessageConditionProvider.IsConditionSatisfied()) return;
            base.SendWinMessage(current, previous);
        }
    }
}
