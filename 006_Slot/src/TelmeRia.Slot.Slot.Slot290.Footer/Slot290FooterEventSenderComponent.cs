/*
 * Suppresses the footer win message while the "IsReSpinsEnd" condition holds and otherwise defers
 * to the base sender with the current and previous responses. The condition is checked each time a
 * win message would be sent.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot290.Footer
{
    internal class Slot290FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly ICondition _endReSpinsCondition;

        public Slot290FooterEventSenderComponent(IConditionProvider conditionProvider)
        {
            _endReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpinsEnd");
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (_endReSpinsCondition.IsSatisfied() == false)
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
