/*
 * On each BetChanged event, switches the jackpot indicator on when the denomination controller
 * reports the denomination enabled, and off otherwise.
 */
using Slots.Common;
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Events.BetEvents;
using TelmeRia.Slot.Slot.Slot268.Jackpot;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Progressive
{
    /// <summary>On each bet change the jackpot indicator shows whether the bet wins the jackpots (the denomination's).</summary>
    public class Slot268JackpotExpectedWinComponent : ListenerSlotComponent, IListener<BetChanged>
    {
        private readonly IDenominationController _denominationController;
        private readonly Slot268JackpotIndicatorSwitcher _indicatorSwitcher;

        public Slot268JackpotExpectedWinComponent(IDenominationController denominationController, Slot268JackpotIndicatorSwitcher indicatorSwitcher)
        {
            _denominationController = denominationController;
            _indicatorSwitcher = indicatorSwitcher;
        }

        public void Handle(BetChanged e)
        {
            // The event's TotalBet is not used here. The indicator follows IsDenominationEnabled
            // as the controller holds it when this handler runs. Slot268DenominationStateComponent
            // updates that state from the same BetChanged event.
            _indicatorSwitcher.Switch(_denominationController.IsDenominationEnabled);
        }
    }
}
