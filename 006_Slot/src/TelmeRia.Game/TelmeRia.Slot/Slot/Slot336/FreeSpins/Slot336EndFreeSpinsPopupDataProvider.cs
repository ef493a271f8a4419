/*
 * Supplies the end-of-free-spins popup with the accumulated free spin win and the total free spin
 * count. Both values are read from the current spin model at the moment the popup asks for them.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;

namespace TelmeRia.Slot.Slot.Slot336.FreeSpins
{
    /// <inheritdoc />
    public class Slot336EndFreeSpinsPopupDataProvider : IEndFreeSpinsPopupDataProvider
    {
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        
        public Slot336EndFreeSpinsPopupDataProvider(IResponseProvider<Slot336MaasSpinModel> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        /// <inheritdoc/>
        public EndFreeSpinsPopupDto GetPopupData()
        {
            return new EndFreeSpinsPopupDto(_responseProvider.Current.FreeSpinAccumulatedWin, _responseProvider.Current.TotalFreeSpinCount, -1);
        }
    }
}
