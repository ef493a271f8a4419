/*
 * Sets the prizes-increased popup's count from the ReSpinCount of the current spin response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.PrizesIncrease
{
    public class Slot333PrizesIncreasePopupConfigurator : ISlot333PopupConfigurator<Slot333PrizesIncreasePopup>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot333PrizesIncreasePopupConfigurator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        public void Configure(Slot333PrizesIncreasePopup popup)
        {
            // Current is read when Configure runs, so the count comes from whichever response is
            // held when the popup is initialized.
            var spins = _responseProvider.Current.ReSpinCount;
            popup.WithRemainingSpins(spins);
        }
    }
}
