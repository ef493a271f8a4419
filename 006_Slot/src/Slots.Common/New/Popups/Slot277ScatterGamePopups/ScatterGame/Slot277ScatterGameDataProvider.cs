/*
 * Sends the player's scatter choice to the server and turns the reply into a free games selection.
 * It also primes the current spin response, so the free spins that follow start with the chosen
 * count.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ScatterGameSelector;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot277.ScatterGame
{
    public class Slot277ScatterGameDataProvider : ISlot277ScatterGameDataProvider
    {
        private readonly ISlot277ScatterGameRequestor _scatterGameRequestor;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public Slot277ScatterGameDataProvider(
            ISlot277ScatterGameRequestor scatterGameRequestor,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _scatterGameRequestor = scatterGameRequestor;
            _spinResponseProvider = spinResponseProvider;
        }

        public async Task<GameSelected> GetDataAsync(int selection, CancellationToken token)
        {
            var response = await _scatterGameRequestor.DoScatterGameRequestAsync(selection, token);
            // Checked after the request but before any state changes, so a cancelled call leaves
            // the current spin response untouched.
            token.ThrowIfCancellationRequested();
            var result = new GameSelected(response.ScatterInfos, selection) {
                Type = FeaturedType.FreeGames
            };

            // TotalWin holds a number of free spins, not an amount. If the selected info has 10
            // spins, then TotalWin, CurrentFreeSpins, TotalFreeSpins and FreeSpins.Count all
            // become 10, and IsBegin is set.
            result.TotalWin = result.SelectedInfo.FreeSpinCount;
            int selectedFreeSpin = result.SelectedInfo.FreeSpinCount;

            SpinResponse spinResponse = _spinResponseProvider.Current;
            spinResponse.CurrentFreeSpins = selectedFreeSpin;
            spinResponse.TotalFreeSpins = selectedFreeSpin;
            spinResponse.FreeSpins.Count = selectedFreeSpin;
            spinResponse.FreeSpins.IsBegin = true;

            return result;
        }
    }
}
