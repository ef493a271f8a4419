using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination
{
    /// <summary>
    /// Keeps the denomination controller's state on the total bet: each bet change tells it the new total bet.
    /// </summary>
    public class Slot268DenominationStateComponent : ListenerSlotComponent, IListener<BetChanged>
    {
        private readonly IDenominationController _denominationController;

        public Slot268DenominationStateComponent(IDenominationController denominationController)
        {
            _denominationController = denominationController;
        }

        public void Handle(BetChanged e)
        {
            _denominationController.UpdateDenominationState(e.TotalBet);
        }
    }
}
