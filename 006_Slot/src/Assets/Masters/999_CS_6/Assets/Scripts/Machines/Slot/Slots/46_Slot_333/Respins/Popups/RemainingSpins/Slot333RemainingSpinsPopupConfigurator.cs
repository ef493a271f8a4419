/*
 * Sets the remaining-spins popup's count from the ReSpinCount of the current spin response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.RemainingSpins
{
    public class Slot333RemainingSpinsPopupConfigurator : ISlot333PopupConfigurator<Slot333RemainingSpinsPopup>
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot333RemainingSpinsPopupConfigurator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        public void Configure(Slot333RemainingSpinsPopup popup)
        {
            // The value is read at configure time, when the popup controller initializes the
            // popup.
            var spins = _responseProvider.Current.ReSpinCount;
            popup.WithRemainingSpins(spins);
        }
    }
}
