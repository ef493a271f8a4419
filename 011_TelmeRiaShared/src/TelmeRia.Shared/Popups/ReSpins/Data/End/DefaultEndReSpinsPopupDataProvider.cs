using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.ReSpins.Data.End
{
    /// <summary>The end re-spins popup's data from the last re-spin: its win and how many re-spins were played.</summary>
    public class DefaultEndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public DefaultEndReSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public EndReSpinPopupDto GetPopupData()
        {
            var current = _responseProvider.Current;
            return new EndReSpinPopupDto(current.WinAmount, current.TotalReSpins);
        }
    }
}
