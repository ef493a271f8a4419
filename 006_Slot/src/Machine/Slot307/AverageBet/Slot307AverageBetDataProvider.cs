/*
 * Supplies the average bet by reading it from the current spin response each time it is asked.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.AverageBet;

namespace TelmeRia.Slot.Slot.Slot307.AverageBet
{
    internal class Slot307AverageBetDataProvider : IAverageBetDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot307AverageBetDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public double GetAverageBet() => _responseProvider.Current.GetAverageBet();
    }
}
