/*
 * Computes how many free spins to announce by comparing the free-spin count in the current spin
 * response with the count in the previous one.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;

namespace TelmeRia.Slot.Slot.Slot333
{
    public class Slot333FreeSpinsCalculator : IFreeSpinQuantityCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot333FreeSpinsCalculator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public int GetFreeSpinsQuantity()
        {
            var freeRespinsQuantity = 0;
            // With no previous response the baseline is 0.
            var previousFreeSpinAmount = _responseProvider.Previous?.FreeSpins.Count ?? 0;
            var currentFreeSpinAmount = _responseProvider.Current.FreeSpins.Count - previousFreeSpinAmount;
            
            // Only a gain above one is reported. For example, previous 2 and current 7 give 5;
            // with TotalFreeSpins 10 above 7 and no bonus the result is 6, otherwise 5.
            if (currentFreeSpinAmount  > 1)
            {
               freeRespinsQuantity = _responseProvider.Current.TotalFreeSpins > _responseProvider.Current.FreeSpins.Count ? 
                    currentFreeSpinAmount + (_responseProvider.Current.IsBonus ? 0:1) : 
                    currentFreeSpinAmount;
            }

            return freeRespinsQuantity;
        }
    }
}
