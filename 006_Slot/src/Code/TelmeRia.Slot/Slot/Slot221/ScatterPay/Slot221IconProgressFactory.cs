/*
 * Creates progress models for a given progress id and hands each one the same response provider,
 * so every model reads the current spin response.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221IconProgressFactory
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot221IconProgressFactory(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public Slot221IconProgressModel Create(int progressId)
        {
            return new Slot221IconProgressModel(progressId, _responseProvider);
        }
    }
}
