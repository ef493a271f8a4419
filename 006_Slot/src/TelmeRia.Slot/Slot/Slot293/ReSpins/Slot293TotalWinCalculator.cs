/*
 * Computes the amounts that open the re-spins finale. GetWinAmountOnSpinStart returns the previous
 * response's collapsing win, or 0 when there is no previous response. GetJackpotWinAmount returns
 * the jackpot total for the ready jackpot reported by Slot293ReadyJackpotProvider.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot275.Jackpot;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins
{
    internal class Slot293TotalWinCalculator
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly ISlot275JackpotDataProvider _dataProvider;
        private readonly Slot293ReadyJackpotProvider _readyJackpot;

        public Slot293TotalWinCalculator(
            IResponseProvider<SpinResponse> response,
            ISlot275JackpotDataProvider dataProvider,
            Slot293ReadyJackpotProvider readyJackpot)
        {
            _response = response;
            _dataProvider = dataProvider;
            _readyJackpot = readyJackpot;
        }
        
        public long GetWinAmountOnSpinStart()
        {
            return _response.Previous?.CollapsingWinAmount ?? 0;
        }
        
        public long GetJackpotWinAmount()
        {
            var readyInfo = _readyJackpot.GetReadyJackpots(true);
            if (readyInfo.JackpotId < 0)
                return 0;           //Нет джекпота

            long jackpotAmount = 0;
            // Sums every jackpot from the ready id down to 0; for example, a ready id of 2 adds
            // the amounts of jackpots 2, 1 and 0.
            for (var i = readyInfo.JackpotId; i >= 0; --i)
                jackpotAmount += _dataProvider.GetJackpotAmountById(i);

            return jackpotAmount;
        }
    }
}
