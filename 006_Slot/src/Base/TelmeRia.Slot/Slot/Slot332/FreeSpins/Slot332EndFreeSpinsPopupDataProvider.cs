/*
 * Builds the data for the end-of-free-spins popup from the latest spin response: the accumulated
 * free-spin win, the total free-spin count, and a fixed -1 as the third value.
 */
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;

namespace TelmeRia.Slot.Slot.Slot332.FreeSpins
{
    public class Slot332EndFreeSpinsPopupDataProvider : IEndFreeSpinsPopupDataProvider
    {
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;

        public Slot332EndFreeSpinsPopupDataProvider(IResponseProvider<Slot332MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        public EndFreeSpinsPopupDto GetPopupData()
        {
            return new EndFreeSpinsPopupDto(_responseProvider.Current.FreeSpinAccumulatedWin, _responseProvider.Current.TotalFreeSpinCount, -1);
        }
    }
}
