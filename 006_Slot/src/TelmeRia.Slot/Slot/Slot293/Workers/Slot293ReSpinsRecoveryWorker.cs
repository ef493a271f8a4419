/*
 * Rebuilds respin mode entirely from the current spin response. It shows the counter and panel,
 * sets the respin background, announces Start with the accumulated win, and puts that win in the
 * footer. It then switches to the respin slot mode. Sticky icons, jackpot animations and the cash
 * icon are restored only after the switch, so they land on the respin reels.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot;
using Slots.Common;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293ReSpinsRecoveryWorker : IWorker
{
	private readonly ISlotSwitcher _switcher;

	private readonly IEventPublisher _publisher;

	private readonly ITotalWinController _footer;

	private readonly IRespinPanelController _counter;

	private readonly ISlotSwitcherModesEngineConfig _config;

	private readonly Slot293CashIconsController _cashIcon;

	private readonly ISlot275FreeSpinsPanelController _panel;

	private readonly Slot293BackgroundController _background;

	private readonly Slot293StickyIconsController _controller;

	private readonly IResponseProvider<SpinResponse> _response;

	private readonly Slot293JackpotAnimationController _jackpots;

	private readonly ISlot275FreeSpinsPanelDataProvider _dataProvider;

	public Slot293ReSpinsRecoveryWorker(ISlotSwitcher switcher, ISlot275FreeSpinsPanelDataProvider dataProvider, IRespinPanelController counter, Slot293BackgroundController background, Slot293StickyIconsController controller, ISlotSwitcherModesEngineConfig config, IResponseProvider<SpinResponse> response, ISlot275FreeSpinsPanelController panel, IEventPublisher publisher, Slot293JackpotAnimationController jackpots, Slot293CashIconsController cashIcon, ITotalWinController footer)
	{
		_response = response;
		_controller = controller;
		_dataProvider = dataProvider;
		_background = background;
		_publisher = publisher;
		_cashIcon = cashIcon;
		_jackpots = jackpots;
		_switcher = switcher;
		_counter = counter;
		_footer = footer;
		_config = config;
		_panel = panel;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		_counter.Show();
		_panel.SetEnabled(true);
		_background.SetReSpinsBackground();
		// Unlike the start worker, Start here carries the accumulated CollapsingWinAmount, and the
		// footer gets the same value, so the running total continues instead of restarting at 0.
		_publisher.SendMessage(new Start
		{
			WinAmount = _response.Current.CollapsingWinAmount
		});
		_footer.SetTotalWin(_response.Current.CollapsingWinAmount);
		await _switcher.SwitchAsync(_config.RespinSlotMode, token);
		// All sticky indexes of the current response are placed with the flag false. The per-spin
		// respin worker instead passes only the new indexes with the flag true.
		List<int> stickyIndexes = _response.Current.StickyIndexes;
		double currentFreeSpinIconValue = _dataProvider.GetCurrentFreeSpinIconValue();
		await _controller.SetStickyIconsAsync(stickyIndexes, currentFreeSpinIconValue, false, token);
		// Jackpot animations are updated with true here, while the pack and end workers pass false
		// before resetting them.
		await _jackpots.UpdateJackpotAnimationsAsync(true, token);
		// The cash icon is refreshed last, after the sticky icons and jackpot animations are in
		// place.
		_cashIcon.UpdateIcon();
	}
}
