using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;

namespace TelmeRia.Shared.Popups.FreeSpins.Data.Start
{
    /// <summary>
    /// The start (or re-trigger) free spins popup's data: the free spins left before this spin, their total now, how many this
    /// spin won and the free spins mode.
    /// </summary>
    public class DefaultStartFreeSpinsPopupDataProvider : IStartFreeSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFreeSpinQuantityCalculator _freeSpinCalculator;

        public DefaultStartFreeSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider, IFreeSpinQuantityCalculator freeSpinCalculator)
        {
            _responseProvider = responseProvider;
            _freeSpinCalculator = freeSpinCalculator;
        }

        public StartFreeSpinsPopupDto GetPopupData()
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;

            return new StartFreeSpinsPopupDto(previous?.CurrentFreeSpins ?? 0, current.TotalFreeSpins,
                _freeSpinCalculator.GetFreeSpinsQuantity(), current.freeSpinModeId);
        }
    }
}
