/*
 * Fills the multiplier popup from the current spin response before the popup is shown.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.Multiplier
{
    public class Slot333MultiplierPopupConfigurator : ISlot333PopupConfigurator<Slot333MultiplierPopup>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot333MultiplierPopupConfigurator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void Configure(Slot333MultiplierPopup popup)
        {
            var multiplierFeature = _responseProvider.Current.GetWonMultiplierFeature();
            // With no won multiplier feature, the value falls back to 2. Only 2, 3 and 4 are
            // forwarded; a value of 5, for example, leaves the node's state untouched.
            var multiplier = multiplierFeature?.MultiplierValue ?? 2;
            
            if (multiplier is 2 or 3 or 4)
            {
                popup.WithMultiplier(multiplier);
            }
        }
    }
}
