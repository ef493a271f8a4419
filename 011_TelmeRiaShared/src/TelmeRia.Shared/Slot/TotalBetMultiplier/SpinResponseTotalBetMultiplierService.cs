using System;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Shared.Slot.TotalBetMultiplier
{
    /// <summary>
    /// The total bet and multiplier of the spin responses: the line bet times the lines (or the response's average bet,
    /// where one is given) and the free spins multiplier (at least 1).
    /// </summary>
    public class SpinResponseTotalBetMultiplierService : ITotalBetMultiplierService
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public SpinResponseTotalBetMultiplierService(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public TotalBetMultiplierModel GetMultiplier() => From(_responseProvider.Current);

        public TotalBetMultiplierModel GetPreviousMultiplier() => From(_responseProvider.Previous);

        private static TotalBetMultiplierModel From(SpinResponse response)
        {
            if (response == null) return TotalBetMultiplierModel.Empty;
            var totalBet = response.AverageBet > 0 ? response.AverageBet : (double)response.Bet.Value * Math.Max(1, response.LinesCount);
            return new TotalBetMultiplierModel(totalBet, Math.Max(1, (int)response.FreeSpinsMultiplier));
        }
    }
}
