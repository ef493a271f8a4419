/*
 * An auto-spin button that stays disabled while any respin runs, which it reads from the "IsAnyRs"
 * condition. Outside respins, it keeps the stop button enabled during auto spin and otherwise
 * follows the base behaviour.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot356.Footer
{
    public class Slot356AutoSpinButtonView : AutoSpinButtonView
    {
        private readonly ICondition _isReSpins;

        public Slot356AutoSpinButtonView(
            ButtonNode button,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider) : base(button, eventAggregator)
        {
            _isReSpins = conditionProvider.GetCondition<ICondition>("IsAnyRs");
        }

        public override void ToDisabledStop()
        {
            // When not in auto spin, or in any respin, the button shows the disabled spin state.
            // During auto spin outside respins, the stop state stays enabled rather than disabled.
            if (!_isInAutoSpin || _isReSpins.IsSatisfied())
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
            else
            {
                ToEnabledStop();
            }
        }

        public override void ToDisabledSpin()
        {
            if (_isReSpins.IsSatisfied())
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
            else
            {
                base.ToDisabledSpin();
            }
        }
    }
}
