/*
 * While subscribed, listens to the denomination controller. It forwards each crossing event to the
 * jackpot panel switcher and the indicator switcher, with the same on/off flag.
 */
using TelmeRia.Shared.Slot.Denomination;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Slot.Slot268.Jackpot;

namespace TelmeRia.Slot.Slot.Slot268.Jackpot.Denomination
{
    /// <summary>When the bet crosses the denomination, the jackpot panel and indicator are switched on or off.</summary>
    public class Slot268DenominationComponent : SlotComponent
    {
        private readonly IDenominationController _denominationController;
        private readonly Slot268JackpotPanelSwitcher _panelSwitcher;
        private readonly Slot268JackpotIndicatorSwitcher _indicatorSwitcher;

        public Slot268DenominationComponent(IDenominationController denominationController,
            Slot268JackpotPanelSwitcher panelSwitcher, Slot268JackpotIndicatorSwitcher indicatorSwitcher)
        {
            _denominationController = denominationController;
            _panelSwitcher = panelSwitcher;
            _indicatorSwitcher = indicatorSwitcher;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // This handler is added in Subscribe and removed in Unsubscribe. Without the removal,
            // the controller would keep calling this component.
            _denominationController.CrossedDenomination += OnCrossedDenomination;
        }

        public override void Unsubscribe()
        {
            _denominationController.CrossedDenomination -= OnCrossedDenomination;
            base.Unsubscribe();
        }

        /// <summary>
        /// With Slot268DenominationController, the event is raised only when the state changes. The
        /// switchers are then not called twice for the same flag.
        /// </summary>
        private void OnCrossedDenomination(bool isEnabled)
        {
            // The panel is switched before the indicator, and both receive the same flag.
            _panelSwitcher.Switch(isEnabled);
            _indicatorSwitcher.Switch(isEnabled);
        }
    }
}
