/*
 * Sends footer win messages except during re-spins, so re-spin wins do not reach the footer
 * through this path.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotEventSenders;

namespace TelmeRia.Slot.Slot.Slot339.Footer
{
    public class Slot339FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly ICondition _isReSpinsCondition;

        public Slot339FooterEventSenderComponent(IConditionProvider conditionProvider)
        {
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpins");
        }

        /// <summary>
        /// When IsReSpins is satisfied the message is dropped entirely; otherwise the base sender
        /// handles it unchanged.
        /// </summary>
        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if (!_isReSpinsCondition.IsSatisfied())
            {
                base.SendWinMessage(current, previous);
            }
        }
    }
}
