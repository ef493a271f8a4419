using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.ReSpins.Data.Start
{
    /// <summary>The start re-spins popup's data from the current spin: its re-spins left, their total and the re-spins mode.</summary>
    public class DefaultStartReSpinsPopupDataProvider : IStartReSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public DefaultStartReSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public StartReSpinPopupDto GetPopupData()
        {
            var current = _responseProvider.Current;
            return new StartReSpinPopupDto(current.ReSpinCount, current.TotalReSpins, current.ReSpinModeId);
        }
    }
}
