/*
 * Shows the feature-bet panel at start-up when the "IsActiveFeatureBet" condition already holds,
 * calling Activate after the base initialization.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot273.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet.Component
{
    internal class Slot290IndicatorInitComponent : SlotComponent
    {
        private readonly Slot273FeatureBetPanelController _indicatorController;
        private readonly ICondition _featureBetActiveCondition;

        public Slot290IndicatorInitComponent(IConditionProvider conditionProvider, Slot273FeatureBetPanelController indicatorController)
        {
            _indicatorController = indicatorController;
            _featureBetActiveCondition = conditionProvider.GetCondition<ICondition>("IsActiveFeatureBet");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Only activation happens here; a false condition changes nothing, and later bet
            // changes are handled by the BetChanged listener.
            if (_featureBetActiveCondition.IsSatisfied())
            {
                _indicatorController.Activate();
            }
        }
    }
}
