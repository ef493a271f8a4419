/*
 * Builds the end-of-respins popup data from the accumulated respin win in the current spin
 * response model.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Slot.Slot.Slot401.Model;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Popups
{
    public class Slot401EndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider
    {
        private readonly IResponseProvider<Slot401MaasSpinModel> _responseProvider;

        public Slot401EndReSpinsPopupDataProvider(IResponseProvider<Slot401MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public EndReSpinPopupDto GetPopupData()
        {
            // Reads the response at call time, so the popup uses whichever response is current;
            // the second argument is always zero.
            return new EndReSpinPopupDto(_responseProvider.Current.ReSpinAccumulatedWin.Value, 0);
        }
    }
}
