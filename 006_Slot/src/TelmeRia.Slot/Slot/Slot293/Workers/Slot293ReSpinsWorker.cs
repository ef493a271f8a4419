/*
 * Runs on each respin. When respins remain and BonusRoom is non-zero, it places sticky icons for
 * newly stuck positions and refreshes the cash icon. Its animations are bound to the current
 * stage's cancellation token, not to the token passed in.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot;
using Slots.Common;
using Slots.Common.StagesBase;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293ReSpinsWorker : IWorker
{
	private readonly IStageHolder _holder;

	private readonly Slot293CashIconsController _cashIcon;

	private readonly Slot293StickyIconsController _controller;

	private readonly IResponseProvider<SpinResponse> _response;

	private readonly Slot293JackpotAnimationController _jackpots;

	private readonly ISlot275FreeSpinsPanelDataProvider _dataProvider;

	public Slot293ReSpinsWorker(Slot293StickyIconsController controller, IResponseProvider<SpinResponse> response, Slot293CashIconsController cashIcon, ISlot275FreeSpinsPanelDataProvider dataProvider, Slot293JackpotAnimationController jackpots, IStageHolder holder)
	{
		_holder = holder;
		_jackpots = jackpots;
		_cashIcon = cashIcon;
		_response = response;
		_controller = controller;
		_dataProvider = dataProvider;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		// If either ReSpinCount or BonusRoom is 0, nothing happens on this spin.
		if (_response.Current.ReSpinCount == 0 || _response.Current.BonusRoom == 0)
		{
			return;
		}
		// The token parameter is ignored; the stage token governs the jackpot and sticky icon
		// work, tying both to the current stage's lifetime.
		CancellationToken stageCancellationToken = _holder.CurrentStage.StageCancellationToken;
		// This task is not awaited, so the jackpot update runs alongside the sticky icon
		// placement.
		_jackpots.UpdateJackpotAnimationsAsync(false, stageCancellationToken);
		double freeSpinIconValue = _dataProvider.GetCurrentFreeSpinIconValue();
		// Example: previous [3,7] and current [3,7,12] give [12], so only the new position is
		// animated. Except also drops duplicates. With no previous response, every current index
		// is passed.
		await _controller.SetStickyIconsAsync((_response.Previous != null) ? _response.Current.StickyIndexes.Except(_response.Previous.StickyIndexes).ToList() : _response.Current.StickyIndexes, freeSpinIconValue, true, stageCancellationToken);
		// The cash icon is refreshed after the new sticky icons are placed.
		_cashIcon.UpdateIcon();
	}
}
