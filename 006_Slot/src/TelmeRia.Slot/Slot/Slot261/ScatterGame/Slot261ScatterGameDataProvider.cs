/*
 * Turns the player's scatter game pick into a feature: it asks the server through the requestor,
 * then writes the chosen free spins or re-spins into the current spin response in place and
 * returns the description the popup shows.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;

namespace TelmeRia.Slot.Slot.Slot261.ScatterGame
{
    /// <summary>
    /// Sends the player's scatter game choice to the server and puts what it gave (free spins or re-spins) into the
    /// current spin response, so the state machine goes on with it.
    /// </summary>
    public class Slot261ScatterGameDataProvider
    {
        private readonly Slot277ScatterGameRequestor _scatterGameRequestor;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public Slot261ScatterGameDataProvider(Slot277ScatterGameRequestor scatterGameRequestor, IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _scatterGameRequestor = scatterGameRequestor;
            _spinResponseProvider = spinResponseProvider;
        }

        public async Task<GameSelected> GetDataAsync(int selection, CancellationToken token)
        {
            var scatterResponse = await _scatterGameRequestor.DoScatterGameRequestAsync(selection, token);
            // A server response that arrives after cancellation is not applied to the spin
            // response.
            token.ThrowIfCancellationRequested();

            var gameSelected = new GameSelected(scatterResponse.ScatterInfos, selection);
            var freeSpinCount = gameSelected.SelectedInfo.FreeSpinCount;
            var reSpinCount = gameSelected.SelectedInfo.ReSpinCount;
            var current = _spinResponseProvider.Current;

            // The scatter is settled by this pick, so the response no longer counts as a scatter.
            current.IsScatter = false;

            // Free spins win over re-spins: with 8 free spins, Type is FreeSpins and TotalWin,
            // CurrentFreeSpins, TotalFreeSpins and FreeSpins.Count are all 8; with none, the pick
            // is taken as re-spins whatever their count, even zero.
            if (freeSpinCount > 0)
            {
                gameSelected.Type = FeaturedType.FreeSpins;
                gameSelected.TotalWin = freeSpinCount;
                current.freeSpinModeId = gameSelected.SelectedInfo.Id;
                current.CurrentFreeSpins = freeSpinCount;
                current.TotalFreeSpins = freeSpinCount;
                current.FreeSpins.Count = freeSpinCount;
                current.FreeSpins.IsBegin = true;
            }
            else
            {
                gameSelected.Type = FeaturedType.Respins;
                gameSelected.TotalWin = reSpinCount;
                current.TotalReSpins = reSpinCount;
                current.ReSpinCount = reSpinCount;
            }

            return gameSelected;
        }
    }
}
