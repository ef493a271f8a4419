/*
 * Builds the end-of-free-spins popup data from the spin response the provider holds at call time.
 * It reads that response fresh on each call instead of caching it at construction.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;

namespace TelmeRia.Slot.Slot.Slot321.FreeSpins
{
    public class Slot321EndFreeSpinsPopupDataProvider : IEndFreeSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot321EndFreeSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public EndFreeSpinsPopupDto GetPopupData()
        {
            var response = _responseProvider.Current;
            // Win amount, total free spins and free spin mode id are passed by position, in that
            // order.
            return new EndFreeSpinsPopupDto(response.WinAmount, response.TotalFreeSpins, response.freeSpinModeId);
        }
    }
}
