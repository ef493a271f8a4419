/*
 * Gives the free-spin quantity as the number of entries in the current response's FreeSpins
 * collection. For example, a response carrying 8 entries yields 8.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;

namespace TelmeRia.Slot.Slot.Slot276.FreeSpins
{
    public class Slot276FreeSpinsCalculator : IFreeSpinQuantityCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot276FreeSpinsCalculator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }
        
        public int GetFreeSpinsQuantity()
        {
            return _responseProvider.Current.FreeSpins.Count;
        }
    }
}
