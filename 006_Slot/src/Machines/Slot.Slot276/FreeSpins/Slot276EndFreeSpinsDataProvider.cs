/*
 * Reads the free-spin count for the end popup from currentProgress of the first progressive state
 * in the current spin response. LINQ First() throws if that state list is empty.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    public class Slot276EndFreeSpinsDataProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot276EndFreeSpinsDataProvider(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public int GetFreeSpinsCount()
        {
            return _responseProvider.Current.GetProgressiveStates().First().currentProgress;
        }
    }
}
