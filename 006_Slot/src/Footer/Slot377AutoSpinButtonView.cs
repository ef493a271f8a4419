/*
 * Customizes the auto-spin button's state changes for this slot. While fast spin is on, the
 * enabled-stop change is skipped. The button is forced into the disabled-spin state when auto spin
 * isn't running or free spins are active, and for the stop state also once the pick bonus has
 * started. Each decision reads the fast-spin provider, a pick-bonus condition fetched once in the
 * constructor, and two flags inherited from the base view.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot377.Footer
{
    public class Slot377AutoSpinButtonView : AutoSpinButtonView
    {
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        private ICondition _isPickBonusStart;
        
        public Slot377AutoSpinButtonView(ButtonNode button, IConditionProvider conditionProvider,
            IEventAggregator eventAggregator, ISlotFastSpinConditionProvider fastSpinConditionProvider) : base(button,
            eventAggregator)
        {
            _fastSpinConditionProvider = fastSpinConditionProvider;
            // The condition is looked up by name once here; later calls only ask it IsSatisfied.
            _isPickBonusStart = conditionProvider.GetCondition<ICondition>("IsPickBonusStart");
        }
        
        public override void ToEnabledStop()
        {
            // With fast spin enabled the call returns without touching the button, so it keeps
            // whatever state it already had.
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
                return;
            
            base.ToEnabledStop();
        }

        public override void ToDisabledStop()
        {
            if (ShouldDisableStopButton())
            {
                ProcessButton(false, StateIds.DiabledSpin);
                return;
            }
            
            base.ToEnabledStop();
        }

        public override void ToDisabledSpin()
        {
            if (ShouldDisable())
            {
                ProcessButton(false, StateIds.DiabledSpin);
                return;
            }
            
            base.ToDisabledSpin();
        }

        /// <summary>
        /// Example: auto spin on and no free spins gives false, so the base transition runs; auto
        /// spin off gives true whatever the free-spin flag is.
        /// </summary>
        private bool ShouldDisable() =>
            !_isInAutoSpin || _isInFreeSpin;

        private bool ShouldDisableStopButton() => 
            ShouldDisable() || _isPickBonusStart.IsSatisfied();
    }
}
