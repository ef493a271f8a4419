/*
 * Overwrites the coin prize pool of one progressive state in the current spin response.
 */
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot290.Jackpot
{
    public class Slot290JackpotPrizePoolController
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot290JackpotPrizePoolController(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public void UpdatePrizePoolById(int id, double prizePool)
        {
            // When the response has no progressive state with this id, the call does nothing.
            // Otherwise coinsPrizePool is set to the given value, which is 0 when the jackpot win
            // listener calls it.
            if (_responseProvider.Current.TryGetProgressiveState(id, out var progressiveState))
            {
                progressiveState!.coinsPrizePool = prizePool;
            }
        }
    }
}
