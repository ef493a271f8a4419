/*
 * Auto-spin button view for Slot404 that suppresses or redirects state changes based on two named
 * conditions: fast spin enabled and wheel game. Both conditions are looked up once, in the
 * constructor. While fast spin is on, the enabled transitions are ignored. The disabled
 * transitions fall back to a fixed disabled state whenever auto-spin is off or free spins are
 * running.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot404.Footer
{
    public class Slot404AutoSpinButtonView : AutoSpinButtonView
    {
        private readonly ICondition _isFastSpinEnable;
        private readonly ICondition _isWheelGameCondition;

        public Slot404AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, IConditionProvider conditionProvider) : base(button, eventAggregator)
        {
            _isFastSpinEnable = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
            _isWheelGameCondition = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }

        public override void ToEnabledSpin()
        {
            if (_isFastSpinEnable.IsSatisfied())
            {
                return;
            }

            base.ToEnabledSpin();
        }

        public override void ToEnabledStop()
        {
            if (_isFastSpinEnable.IsSatisfied())
            {
                return;
            }
            
            base.ToEnabledStop();
        }

        /// <summary>
        /// Shows the DiabledSpin state when ShouldDisable is true or a wheel game is active.
        /// Otherwise it calls base.ToEnabledStop directly, which skips this class's fast-spin guard
        /// in ToEnabledStop.
        /// </summary>
        public override void ToDisabledStop()
        {
            if (ShouldDisable() || _isWheelGameCondition.IsSatisfied())
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }

            else
            {
                base.ToEnabledStop();
            }
        }

        /// <summary>
        /// When ShouldDisable is true, the DisabledStop state is shown instead of the base
        /// disabled-spin behaviour. The wheel-game condition plays no part here.
        /// </summary>
        public override void ToDisabledSpin()
        {
            if (ShouldDisable())
            {
                ProcessButton(false, StateIds.DisabledStop);
            }
            else
            {
                base.ToDisabledSpin();
            }
        }

        /// <summary>
        /// Returns true when auto-spin is not running or free spins are. For example, _isInAutoSpin
        /// = true with _isInFreeSpin = false gives false, and the base handling runs.
        /// </summary>
        private bool ShouldDisable()
        {
            return !_isInAutoSpin || _isInFreeSpin;
        }
    }
}
