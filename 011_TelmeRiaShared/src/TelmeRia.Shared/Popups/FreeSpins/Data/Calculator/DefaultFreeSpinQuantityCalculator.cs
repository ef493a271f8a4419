using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Popups.FreeSpins.Data.Calculator
{
    /// <summary>How many free spins this spin won: all of them when free spins start, the added ones on a re-trigger.</summary>
    public class DefaultFreeSpinQuantityCalculator : IFreeSpinQuantityCalculator
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public DefaultFreeSpinQuantityCalculator(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public int GetFreeSpinsQuantity()
        {
            var current = _responseProvider.Current;
            var previous = _responseProvider.Previous;

            if (previous == null || previous.CurrentFreeSpins == 0)
            {
                return current.TotalFreeSpins;
            }

            return current.TotalFreeSpins - previous.TotalFreeSpins;
        }
    }
}
