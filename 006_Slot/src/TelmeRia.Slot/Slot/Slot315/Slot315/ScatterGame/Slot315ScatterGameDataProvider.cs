/*
 * Resolves the player's scatter pick by requesting the outcome for the selection index and
 * rewriting the current spin response to match. It builds a GameSelected from the returned scatter
 * infos and marks it FreeSpin when the selected info has any free spins, otherwise Coins. The
 * current response is mutated in place: the scatter flag is cleared. Either the free spin fields
 * take the selected count and the mode id takes the selected index, or all free spin counts are
 * zeroed and the total win is stored as FreeSpinsAmount with its win type.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using TelmeRia.Slot.ScatterGameSelector;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.ScatterGame
{
    public class Slot315ScatterGameDataProvider
    {
        private readonly Slot277ScatterGameRequestor _scatterGameRequestor;

        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public Slot315ScatterGameDataProvider(
            Slot277ScatterGameRequestor scatterGameRequestor,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _scatterGameRequestor = scatterGameRequestor;
            _spinResponseProvider = spinResponseProvider;
        }

        public async Task<GameSelected> GetDataAsync(int selection, CancellationToken token)
        {
            var scatterResponse = await _scatterGameRequestor.DoScatterGameRequestAsync(selection, token);

            // Checked after the request, so a cancelled flow never modifies the shared response.
            token.ThrowIfCancellationRequested();

            var gameSelected = new GameSelected(scatterResponse.ScatterInfos, selection);

            var hasFreeSpins = gameSelected.SelectedInfo.FreeSpinCount > 0;
            var selectedFreeSpinsCount = gameSelected.SelectedInfo.FreeSpinCount;
            var totalWin = scatterResponse.TotalWin;
            var selectedIndex = gameSelected.SelectedIndex;
            var response = _spinResponseProvider.Current;

            gameSelected.Type = hasFreeSpins ? FeaturedType.FreeSpin : FeaturedType.Coins;
            // The cast truncates, for example 150.7 becomes 150.
            gameSelected.TotalWin = (long)totalWin;

            // Cleared so the response no longer counts as an unresolved scatter.
            response.IsScatter = false;

            if (hasFreeSpins)
            {
                // The selected option's index doubles as the free spin mode id; index 1 is the
                // mode the end popup shows as super.
                response.freeSpinModeId = selectedIndex;
                response.CurrentFreeSpins = selectedFreeSpinsCount;
                response.TotalFreeSpins = selectedFreeSpinsCount;
                response.FreeSpins.Count = selectedFreeSpinsCount;
                response.FreeSpins.IsBegin = true;
            }
            else
            {
                response.CurrentFreeSpins = 0;
                response.TotalFreeSpins = 0;
                response.FreeSpins.Count = 0;
                response.FreeSpins.IsBegin = false;
                // The coin win is carried in FreeSpinsAmount even though no free spins are
                // awarded.
                response.FreeSpinsAmount = totalWin;
                response.WinType = scatterResponse.WinType;
            }

            return gameSelected;
        }
    }
}
