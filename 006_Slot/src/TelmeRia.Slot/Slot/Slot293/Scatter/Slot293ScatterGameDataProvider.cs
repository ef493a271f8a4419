/*
 * Asks the scatter game requestor for the result of the player's pick and wraps it in a
 * GameSelected. It then writes the chosen feature's counts into the shared current spin response,
 * where later stages read them. Free spins are chosen whenever the selected entry reports a
 * positive free spin count. Otherwise the pick is treated as respins.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.ScatterGameSelector;
using TelmeRia.Slot.Slot.Slot277.ScatterGame;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Scatter;

public class Slot293ScatterGameDataProvider
{
	private readonly Slot277ScatterGameRequestor _scatterGameRequestor;

	private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

	public Slot293ScatterGameDataProvider(Slot277ScatterGameRequestor scatterGameRequestor, IResponseProvider<SpinResponse> spinResponseProvider)
	{
		_scatterGameRequestor = scatterGameRequestor;
		_spinResponseProvider = spinResponseProvider;
	}

	public async Task<GameSelected> GetDataAsync(int selection, CancellationToken token)
	{
		ScatterResponse scatterResponse = await _scatterGameRequestor.DoScatterGameRequestAsync(selection, token);
		// Cancellation is checked after the request and before the shared response is changed, so
		// a cancelled flow leaves Current untouched.
		token.ThrowIfCancellationRequested();
		GameSelected gameSelected = new GameSelected(scatterResponse.ScatterInfos, selection);
		// Example: FreeSpinCount 8 gives FreeSpin, and all four free spin fields become 8.
		// FreeSpinCount 0 gives ReSpin whatever ReSpinCount holds.
		bool isFreeSpins = gameSelected.SelectedInfo.FreeSpinCount > 0;
		int freeSpinCount = gameSelected.SelectedInfo.FreeSpinCount;
		int reSpinCount = gameSelected.SelectedInfo.ReSpinCount;
		SpinResponse current = _spinResponseProvider.Current;
		gameSelected.Type = (isFreeSpins ? FeaturedType.FreeSpin : FeaturedType.ReSpin);
		// IsScatter is cleared on both branches before the counts are written.
		current.IsScatter = false;
		if (isFreeSpins)
		{
			current.CurrentFreeSpins = freeSpinCount;
			current.TotalFreeSpins = freeSpinCount;
			current.FreeSpins.Count = freeSpinCount;
			current.FreeSpins.IsBegin = true;
		}
		else
		{
			current.TotalReSpins = reSpinCount;
			current.ReSpinCount = reSpinCount;
		}
		return gameSelected;
	}
}
