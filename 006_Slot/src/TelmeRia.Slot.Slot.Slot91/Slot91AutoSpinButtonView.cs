/*
 * Auto-spin button view that reads the bonus flag from the current spin result. ToDisabledSpin
 * shows the disabled spin state unless auto spin is running outside free spins and the result is
 * not a bonus; in that case it shows an enabled stop button. With no wrapper or result, bonus
 * counts as false.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot91
{
    internal class Slot91AutoSpinButtonView : AutoSpinButtonView
    {
        private ResponseWrapper _responseWrapper;

        public Slot91AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator) : base(button, eventAggregator)
        {
            
        }

        public void SetResponseWrapper(ResponseWrapper responseWrapper)
        {
            _responseWrapper = responseWrapper;
        }

        public override void ToDisabledSpin()
        {
            var isBonus = _responseWrapper?.SpinResult?.bonus ?? false;
            if (!_isInAutoSpin || _isInFreeSpin || isBonus)
            {
                ProcessButton(false, StateIds.DiabledSpin);
            }
            else
            {
                ToEnabledStop();
            }
        }
    }
}
