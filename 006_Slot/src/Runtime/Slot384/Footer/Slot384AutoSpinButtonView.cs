/*
 * Auto-spin button that ignores requests to enable its spin or stop state while the
 * "IsFastSpinEnabled" condition holds. It shows the disabled spin state when auto spin is off or
 * free spins are running.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot384.Footer
{
    public class Slot384AutoSpinButtonView : AutoSpinButtonView
    {
        /// <summary>
        /// Condition looked up once here; IsSatisfied is checked again on each state change, so it
        /// follows the live setting.
        /// </summary>
        private readonly ICondition _isFastSpinEnable;

        public Slot384AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, IConditionProvider conditionProvider)
            : base(button, eventAggregator)
        {
            _isFastSpinEnable = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public override void ToEnabledSpin()
        {
            if (_isFastSpinEnable.IsSatisfied()) return;

            base.ToEnabledSpin();
        }

        public override void ToEnabledStop()
        {
            if (_isFastSpinEnable.IsSatisfied()) return;

            base.ToEnabledStop();
        }

        public override void ToDisabledStop()
        {
            if (ShouldDisable())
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
        /// Uses flags from the base view: true outside auto spin, and always true during free
        /// spins.
        /// </summary>
        private bool ShouldDisable()
        {
            return !_isInAutoSpin || _isInFreeSpin;
        }
    }
}
