/*
 * Progress view for a single progress id. IconsCount is not stored: each read asks the current
 * spin response, with 0 given as the fallback argument.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot221.ScatterPay
{
    public class Slot221IconProgressModel
    {
        private readonly int _progressId;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public int IconsCount => _responseProvider.Current.TryGetProgressValue(_progressId, 0);

        public Slot221IconProgressModel(int progressId, IResponseProvider<SpinResponse> responseProvider)
        {
            _progressId = progressId;
            _responseProvider = responseProvider;
        }
    }
}
