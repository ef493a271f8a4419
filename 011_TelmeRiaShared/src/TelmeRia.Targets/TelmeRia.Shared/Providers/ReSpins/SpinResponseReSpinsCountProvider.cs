/*
 * Reports the re-spin count from the current spin response. ReSpinsCount reads it afresh on every
 * access rather than caching it.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Providers.ReSpins
{
    public class SpinResponseReSpinsCountProvider : IReSpinsCountProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public int ReSpinsCount => _responseProvider.Current.ReSpinCount;

        public SpinResponseReSpinsCountProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
    }
}
