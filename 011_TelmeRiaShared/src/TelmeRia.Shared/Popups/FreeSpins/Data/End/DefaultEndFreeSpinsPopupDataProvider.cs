using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.FreeSpins.Data.End
{
    /// <summary>The end free spins popup's data from the last free spin: the free spins' win, how many were played and the mode.</summary>
    public class DefaultEndFreeSpinsPopupDataProvider : IEndFreeSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public DefaultEndFreeSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public EndFreeSpinsPopupDto GetPopupData()
        {
            var current = _responseProvider.Current;
            return new EndFreeSpinsPopupDto(current.FreeSpinsAmount, current.TotalFreeSpins, current.freeSpinModeId);
        }
    }
}
