/*
 * Feature-bet indicator view that turns its enabled state into "active" or "inactive"
 * state-machine events and switches its click subscription on or off. UpdateView does nothing for
 * this game.
 */
using TelmeRia.Slot.Components.FeatureBet;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace TelmeRia.Slot.Slot.Slot256.FeatureBet
{
    public class Slot256FeatureBetIndicator : FeatureBetIndicatorBase
    {
        private bool _raiseEvents;

        public Slot256FeatureBetIndicator(ControlNode indicator, AbstractButtonNode button) : base(indicator, button)
        {
        }

        protected override void OnIsEnabledChanged(bool value)
        {           
            var state = value ? "active" : "inactive";
            Indicator.PostStateMachineEvent(state);
        }

        public override void UpdateView(int featureBetId, long featureBetValue)
        {
        }

        public void EnableIndicatorEvents(bool value)
        {
            // Acts only when the value changes, so repeated calls with the same value never
            // subscribe or unsubscribe the click handler twice.
            if (_raiseEvents == value)
                return;

            _raiseEvents = value;
            SubscribeOnClick(_raiseEvents);
        }
    }
}
