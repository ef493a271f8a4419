/*
 * Auto-spin button that stays in the disabled-spin state while the "IsAnyRs" condition holds; the
 * condition is fetched once at construction. ToDisabledStop also shows disabled spin when auto
 * spin is off, and only during auto spin outside respins does it fall through, then to the base
 * ToEnabledStop. ToDisabledSpin defers to the base whenever no respin is active.
 */
using Slots.Common;
using Monosyne.Scene.V3.Widgets;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot317.Footer
{
    public class Slot317AutoSpinButtonView : AutoSpinButtonView
    {
        protected readonly ICondition _isReSpins;

        public Slot317AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, IConditionProvider conditionProvider)
            : base(button, eventAggregator)
        {
            _isReSpins = conditionProvider.GetCondition<ICondition>("IsAnyRs");
        }

        public override void ToDisabledStop()
        {
            if (!_isInAutoSpin || _isReSpins.IsSatisfied())
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
            else
            {
                base.ToEnabledStop();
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
