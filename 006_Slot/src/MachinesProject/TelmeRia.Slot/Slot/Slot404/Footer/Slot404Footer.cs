/*
 * Slot404 footer built on the Slot370 footer with total win and no lines. While the
 * "IsFastSpinEnabled" condition holds, it ignores the idle transitions and the SetWin calls that
 * carry -1 or 0. It also supplies the Slot404 auto-spin button view, which receives the same
 * condition provider.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using TelmeRia.Slot.Slot.Slot370.Footer;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

namespace TelmeRia.Slot.Slot.Slot404.Footer
{
    public class Slot404Footer : Slot370FooterWithTotalWinWithoutLines
    {
        private readonly IConditionProvider _conditionProvider;
        private readonly ICondition _isFastSpin;

        public Slot404Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker,
            IConditionProvider conditionProvider, string winBoxText, string noWinBoxText)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker, conditionProvider, winBoxText, noWinBoxText)
        {
            _conditionProvider = conditionProvider;
            // The condition is resolved once here and evaluated again on each call, so its result
            // can differ between calls.
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
        }
        
        /// <summary>
        /// The filter applies only during fast spin, where -1 and 0 return before the base call, so
        /// the win box does not receive them. For example, win = 500 during fast spin still reaches
        /// base.SetWin, and win = 0 outside fast spin does too.
        /// </summary>
        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            if (_isFastSpin.IsSatisfied())
            {
                if (win == -1 || win == 0)
                {
                    return;
                }
            }
            
            base.SetWin(win, freeSpinsAmount);
        }

        /// <summary>
        /// The idle-spin transition is skipped entirely while fast spin is on.
        /// </summary>
        public override void ToIdleSpin()
        {
            if (_isFastSpin.IsSatisfied())
            {
                return;
            }
            
            base.ToIdleSpin();
        }

        public override void ToIdleStop()
        {
            if (_isFastSpin.IsSatisfied())
            {
                return;
            }
            
            base.ToIdleStop();
        }

        /// <summary>
        /// The constructor stores the condition provider so this factory can pass it to the Slot404
        /// view.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot404AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }
    }
}
