using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.ReSpins.Data.End
{
    /// <summary>The end re-spins popup's data for re-spins whose wins collapse: the collapsing win and the re-spins played.</summary>
    public class CollapsingWinEndReSpinsPopupDataProvider : IEndReSpinsPopupDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public CollapsingWinEndReSpinsPopupDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public EndReSpinPopupDto GetPopupData()
        {
            var current = _responseProvider.Current;
            return new EndReSpinPopupDto(current.CollapsingWinAmount, current.TotalReSpins);
        }
    }
}
