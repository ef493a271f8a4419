/*
 * Filters footer win messages by game phase. While re-spins are on and IsReSpinsStart does not
 * hold, it sends nothing. While free spins are on and IsFreeSpinsStart does not hold, it sends a
 * SlotEvents.Win with the spin win and the accumulated free-spins amount. In all other cases the
 * base class sends its usual message.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot326.Conditions;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot326.Footer
{
    public class Slot326FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly ICondition _isReSpinsCondition;
        private readonly ICondition _isReSpinsStartCondition;
        private readonly ICondition _isFreeSpinsCondition;
        private readonly ICondition _isFreeSpinsStartCondition;
        private readonly IEventAggregator _eventAggregator;

        public Slot326FooterEventSenderComponent(IConditionProvider conditionProvider, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // IsFreeSpins and IsReSpins are looked up by literal name, not from
            // Slot326ConditionConstants.
            _isFreeSpinsCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsStartCondition = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsFreeSpinsStart);
            _isReSpinsCondition = conditionProvider.GetCondition<ICondition>("IsReSpins");
            _isReSpinsStartCondition = conditionProvider.GetCondition<ICondition>(Slot326ConditionConstants.IsReSpinsStart);
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            // The re-spin check comes first, so when re-spins and free spins both hold, nothing is
            // sent.
            if (_isReSpinsCondition.IsSatisfied() && !_isReSpinsStartCondition.IsSatisfied())
            {
                return;
            }

            if (_isFreeSpinsCondition.IsSatisfied() && !_isFreeSpinsStartCondition.IsSatisfied())
            {
                // Sends the spin's WinAmount together with the running FreeSpinsAmount; the
                // previous response is not used here.
                _eventAggregator.SendMessage(new SlotEvents.Win(current.WinAmount, current.FreeSpinsAmount));
                
                return;
            }
            
            // Reached for spins outside both phases and for spins where the matching start
            // condition holds.
            base.SendWinMessage(current, previous);
        }
    }
}
