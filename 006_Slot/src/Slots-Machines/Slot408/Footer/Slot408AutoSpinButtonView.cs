/*
 * Auto-spin button for Slot408 that reads three named conditions from the condition provider.
 * While IsFastSpinEnabled holds, the two enabled transitions are skipped and the button stays as
 * it was. The two disabled transitions put the button in the DiabledSpin state when auto spin is
 * not running, or when free spins are active or starting; otherwise they defer to base methods.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot408.Footer
{
    public class Slot408AutoSpinButtonView : AutoSpinButtonView
    {
        private readonly ICondition _isFreeSpins;
        private readonly ICondition _isFreeSpinsStart;
        private readonly ICondition _isFastSpinEnabled;

        public Slot408AutoSpinButtonView(
            ButtonNode button,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider
        ) : base(button, eventAggregator)
        {
            _isFreeSpins = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
            _isFastSpinEnabled = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }

        public override void ToEnabledSpin()
        {
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return;
            }

            base.ToEnabledSpin();
        }

        public override void ToEnabledStop()
        {
            if (_isFastSpinEnabled.IsSatisfied())
            {
                return;
            }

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

        private bool ShouldDisable()
        {
            // Refreshes the inherited _isInFreeSpin as a side effect; for example, auto spin
            // running with both free-spin conditions false returns false, so the base transition
            // runs.
            _isInFreeSpin = _isFreeSpins.IsSatisfied() || _isFreeSpinsStart.IsSatisfied();
            return !_isInAutoSpin || _isInFreeSpin;
        }
    }
}
