using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.ExtraWin.DataProviders
{
    /// <summary>The extra win (big, mega, super win) of the current spin response, none before the first spin.</summary>
    public class ExtraWinDataProvider : IExtraWinDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public ExtraWinDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public ExtraWinType GetWinType()
        {
            return _responseProvider.Current?.WinType ?? ExtraWinType.None;
        }
    }
}
