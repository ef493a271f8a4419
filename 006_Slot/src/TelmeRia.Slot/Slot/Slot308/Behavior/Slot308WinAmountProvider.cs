/*
 * Works out the part of the current spin's win that is not paid by instant-win special icons or
 * dynamic icons, by subtracting both from WinAmount. Dynamic icon values come from jackpot values
 * or from the bet times the icon value.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot308.Bet;
using TelmeRia.Slot.Slot.Slot308.Jackpot;

namespace TelmeRia.Slot.Slot.Slot308.Frames
{
    class Slot308WinAmountProvider 
    {
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308JackpotManager _jackpots;
        private readonly Slot308BetProvider _betProvider;

        public Slot308WinAmountProvider(IResponseProvider<SpinResponse> response, Slot308BetProvider betProvider, Slot308JackpotManager jackpots)
        {
            _response = response;
            _jackpots = jackpots;
            _betProvider = betProvider;
        }

        public double GetWinFromLines()
        {
            var linesWin = 0.0;
            var bet = _betProvider.GetBet();
            var instantWin = _response.Current.GetSpecialIconWinFeature().Sum(x => x.WinAmount);

            foreach (var icon in _response.Current.GetDynamicIcons())
            {
                // Icons count as jackpots only on a response that awards free spins before any are
                // played. Otherwise even a low value is treated as a bet multiplier.
                if (icon.value < _jackpots.JackpotCount && _response.Current.TotalFreeSpins > 0 && _response.Current.FreeSpins.Count == 0)
                {
                    var jackpotId = icon.value;
                    var winAmount = _jackpots.GetJackpotValue(jackpotId);
                    linesWin += winAmount;
                }
                else
                {
                    linesWin += bet * icon.value;
                }
            }

            // Example: WinAmount 100, instant wins 20, bet 2 and icon values 5 and 10 give 100 −
            // 20 − 30 = 50.
            return _response.Current.WinAmount - instantWin - linesWin;
        }
    }
}
