/*
 * Computes how many free spins the latest spin awarded, using the current and previous spin
 * responses.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Data.Calculator;

namespace TelmeRia.Slot.Slot.Slot336.Features.FreeSpins
{
    public class Slot336FreeSpinsCalculator : IFreeSpinQuantityCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot336FreeSpinsCalculator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public int GetFreeSpinsQuantity()
        {
            var currentSpin = _responseProvider.Current;
            var previousSpin = _responseProvider.Previous;

            // With no previous spin, or a previous spin with no current free spins, the whole
            // total is new; otherwise only the increase counts, so totals of 10 then 13 give 3.
            if (previousSpin == null || previousSpin.CurrentFreeSpins == 0)
            {
                return currentSpin.TotalFreeSpins;
            }

            return currentSpin.TotalFreeSpins - previousSpin.TotalFreeSpins;
        }
    }
}
