/*
 * Wraps the footer win message so that it is not sent while the "IsFreeSpins" and "IsReSpins"
 * conditions are both satisfied.
 */
namespace TelmeRia.Slot.Slot.Slot348.Footer
{
    using Shared.Slot.SlotEventSenders;
    using Core.ReelNetAPI;
    using Core.Conditions;

    public class Slot348FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly ICondition _isFreeSpins;
        private readonly ICondition _isReSpins;

        public Slot348FooterEventSenderComponent(IConditionProvider conditionProvider)
        {
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isReSpins = conditionProvider.GetCondition<ICondition>("IsReSpins");
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The message is skipped only when both conditions hold. Free spins alone or respins
            // alone still send it.
            if (_isFreeSpins.IsSatisfied() && _isReSpins.IsSatisfied())
                return;

            base.SendWinMessage(current, previous);
        }
    }
}
