/*
 * Footer that keeps the win display unchanged during respins by skipping SetWin and ResetWin while
 * _isInReSpin is set. It installs Slot317AutoSpinButtonView as the auto-spin button, passing along
 * the condition provider it was given. When a RespinEvents.End message arrives, it turns the spin
 * button to enabled stop.
 */
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Events;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot317.Footer
{
    internal class Slot317Footer : FooterWithChangeBetRequest,
        IListener<RespinEvents.End>
    {
        protected readonly IConditionProvider _conditionProvider;

        public Slot317Footer(bool autoSpinEnabled, IEventAggregator eventAggregator,
            IFaceliftFeatureChecker faceliftFeatureChecker, IConditionProvider conditionProvider)
            : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _conditionProvider = conditionProvider;
        }
  
        public override void SetWin(long win, long freeSpinsAmount = 0)
        {
            if (!_isInReSpin)
            {
                base.SetWin(win, freeSpinsAmount);
            }
        }

        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot317AutoSpinButtonView(button, _eventAggregator, _conditionProvider);
        }

        public override void ResetWin()
        {
            if (!_isInReSpin)
            {
                base.ResetWin();
            }
        }

        /// <summary>
        /// Runs for every RespinEvents.End delivered to this listener, whatever the auto-spin
        /// state.
        /// </summary>
        public void Handle(RespinEvents.End message)
        {
            _spinButton.ToEnabledStop();
        }
    }
}
