/*
 * Footer that ignores free spin mode changes while the current response is in mode 8, keeping
 * _isInFreeSpin false. It also builds a Slot363 auto-spin button view that shares the same
 * response provider.
 */
namespace TelmeRia.Slot.Slot.Slot363.Footer
{
    using TelmeRia.Core.EventArgs.FreeSpins;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Footer.SpinButtons.Regular;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common;
    using Slots.Common.Scene.Resources;

    public class Slot363FooterWithFsModeConfiguration : FooterWithTotalWinWithoutLines
    {
        private const int RainbowBonusMode = 8;
        
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot363FooterWithFsModeConfiguration(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker, IResponseProvider<SpinResponse> responseProvider) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker)
        {
            _responseProvider = responseProvider;
        }

        public override void SetFreeSpinMode(bool enable)
        {
            // Applies to both enable and disable calls: during mode 8 the base method is never
            // called, and the flag is forced to false.
            if (_responseProvider.Current.freeSpinModeId == RainbowBonusMode)
            {
                //skip changes for rainbow bonus 
                _isInFreeSpin = false;
                return;
            }

            base.SetFreeSpinMode(enable);
        }

        /// <summary>
        /// The response provider is passed on so the auto-spin button can use the same mode check.
        /// </summary>
        protected override SpinButtonView CreateAutoSpinButtonView(ButtonNode button)
        {
            return new Slot363AutoSpinButtonView(button, _eventAggregator, _responseProvider);
        }
    }
}
