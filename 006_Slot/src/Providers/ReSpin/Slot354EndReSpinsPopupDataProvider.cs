/*
 * Builds the end-of-re-spins popup data each time it is asked, from whichever spin model the
 * response provider holds as current, passing the re-spin win sum as a double together with the
 * re-spin counter.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Data.End;
using TelmeRia.Slot.Slot.Slot354.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot354.Providers.ReSpin
{
    public class Slot354EndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider
    {
        private readonly IResponseProvider<Slot354MaasSpinModel> _responseProvider;

        public Slot354EndReSpinsPopupDataProvider(IResponseProvider<Slot354MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public EndReSpinPopupDto GetPopupData()
        {
            return new EndReSpinPopupDto((double)_responseProvider.Current.ReSpinWinSumAmount, _responseProvider.Current.ReSpinCount);
        }
    }
}
