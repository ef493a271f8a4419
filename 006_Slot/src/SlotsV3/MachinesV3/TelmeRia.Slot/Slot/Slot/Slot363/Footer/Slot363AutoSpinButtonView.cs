/*
 * Keeps the auto-spin button from accepting touch when the current or previous spin response is in
 * mode 8. In that case it goes to the matching disabled visual state, and the base class handles
 * every other case.
 */
namespace TelmeRia.Slot.Slot.Slot363.Footer
{
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Footer.SpinButtons.AutoSpin;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common;

    public class Slot363AutoSpinButtonView : AutoSpinButtonView
    {
        private const int RainbowModeId = 8;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot363AutoSpinButtonView(ButtonNode button, IEventAggregator eventAggregator, IResponseProvider<SpinResponse> responseProvider) : base(button, eventAggregator)
        {
            _responseProvider = responseProvider;
        }

        public override void ToDisabledStop()
        {
            if (ShouldDisable())
            {
                // Touch is turned off explicitly before switching to the DisabledStop visual
                // state, and the base transition is skipped.
                ProcessButton(acceptTouch: false, StateIds.DisabledStop);
                return;
            }

            base.ToDisabledStop();
        }

        /// <summary>
        /// Checking Previous as well keeps the button locked for the response after one in mode 8.
        /// A missing response counts as not in that mode.
        /// </summary>
        private bool ShouldDisable()
        {
            return _responseProvider.Current?.freeSpinModeId == RainbowModeId || _responseProvider.Previous?.freeSpinModeId == RainbowModeId;
        }

        public override void ToDisabledSpin()
        {
            if (ShouldDisable())
            {
                ProcessButton(acceptTouch: false, StateIds.DiabledSpin);
                return;
            }

            base.ToDisabledSpin();
        }
    }
}
