/*
 * Adds a one-shot skip flag to the spin/stop footer that changes what the next press of the main
 * button sends. ToSkip sets the flag. The next DoClick clears it and sends a SpinPressed marked
 * Handled instead of the usual spin or stop message. ResetSkip clears the flag without a click.
 * ToIdleSkip and ToBusySkip only switch the spin button's skip visuals and leave the flag alone.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.SpinButtons.Regular;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;

using TelmeRia.Slot.Events.FooterEvents;


namespace TelmeRia.Slot.Slot.Slot91
{
    internal class FooterWithSkip : SpinStopFooter
    {
        private readonly ResponseWrapper _responseWrapper;
        private bool _isSkipMode;
        
        public FooterWithSkip(ResponseWrapper responseWrapper, IEventAggregator eventAggregator, bool isAutoSpinsEnabled, IFaceliftFeatureChecker faceliftFeatureChecker) : base(isAutoSpinsEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _responseWrapper = responseWrapper;
        }

        /// <summary>
        /// The auto-spin view gets the response wrapper right after construction, so its
        /// ToDisabledSpin can read the bonus flag of the current result.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            var view = new Slot91AutoSpinButtonView(button, _eventAggregator);
            view.SetResponseWrapper(_responseWrapper);
            return view;
        }

        protected override void DoClick()
        {
            if (_isSkipMode)
            {
                _isSkipMode = false;
                _eventAggregator.SendMessageAsync(new SpinPressed(){Handled = true});
            }
            else if (_isSpin)
            {
                _eventAggregator.SendMessageAsync<SpinPressed>();
            }
            else
            {
                _eventAggregator.SendMessageAsync<StopPressed>();
            }
        }

        public void ResetSkip()
        {
            _isSkipMode = false;
        }

        public void ToSkip()
        {
            _isSkipMode = true;
        }

        public void ToIdleSkip()
        {
            _spinButton.ToEnabledSkip();
        }

        public void ToBusySkip()
        {
            _spinButton.ToDisabledSkip();
        }
    }
}
