/*
 * Reads the free spins count for the scatter popup from the current spin response's count feature.
 */
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot322.ScatterPopup
{
    public class Slot322ScatterGameDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot322ScatterGameDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        /// <summary>
        /// Reads whichever response is current at call time and caches nothing.
        /// </summary>
        public int GetFreeSpinsCount()
        {
            return _responseProvider.Current.GetCountFeature().count;
        }
    }
}
