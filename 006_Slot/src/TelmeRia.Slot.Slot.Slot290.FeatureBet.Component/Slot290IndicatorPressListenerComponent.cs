/*
 * Connects the indicator button to the feature-bet controller: while subscribed, each Pressed
 * event makes the controller switch the feature bet. The handler is attached after the base
 * subscription and removed before the base teardown, so presses outside that window are not acted
 * on.
 */
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot290.FeatureBet.Component
{
    internal class Slot290IndicatorPressListenerComponent : SlotComponent
    {
        private readonly ISlot290FeatureBetIndicatorButtonListener _buttonListener;
        private readonly Slot290FeatureBetIndicatorController _indicatorController;

        public Slot290IndicatorPressListenerComponent(ISlot290FeatureBetIndicatorButtonListener buttonListener, Slot290FeatureBetIndicatorController indicatorController)
        {
            _buttonListener = buttonListener;
            _indicatorController = indicatorController;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _buttonListener.Pressed += OnIndicatorPressed;
        }

        public override void Unsubscribe()
        {
            _buttonListener.Pressed -= OnIndicatorPressed;
            base.Unsubscribe();
        }

        private void OnIndicatorPressed()
        {
            _indicatorController.UpdateFeatureBet();
        }
    }
}
