/*
 * Enters respin mode from a fresh trigger. It zeroes the footer win, refreshes the cash icon, and
 * waits for the start popup. Only then does it switch to the respin background, publish Start with
 * no win amount, set the counter from ReSpinCount, and switch to the respin slot mode.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using Slots.Common;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293ReSpinsStartWorker : IWorker
{
	private readonly ISlotSwitcher _switcher;

	private readonly IEventPublisher _publisher;

	private readonly ITotalWinController _footer;

	private readonly IRespinPanelController _panel;

	private readonly IReSpinsStartPopupController _popup;

	private readonly ISlotSwitcherModesEngineConfig _config;

	private readonly Slot293CashIconsController _controller;

	private readonly Slot293BackgroundController _background;

	private readonly IResponseProvider<SpinResponse> _response;

	public Slot293ReSpinsStartWorker(ISlotSwitcher switcher, ISlotSwitcherModesEngineConfig config, IRespinPanelController panel, IReSpinsStartPopupController popup, Slot293BackgroundController background, IResponseProvider<SpinResponse> response, IEventPublisher publisher, Slot293CashIconsController controller, ITotalWinController footer)
	{
		_background = background;
		_controller = controller;
		_publisher = publisher;
		_response = response;
		_switcher = switcher;
		_footer = footer;
		_config = config;
		_panel = panel;
		_popup = popup;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		// The total win starts at 0L, unlike the recovery worker, which restores
		// CollapsingWinAmount.
		_footer.SetTotalWin(0L);
		_controller.UpdateIcon();
		await _popup.ShowPopupAsync(token);
		// The background, event and counter change only after the popup is dismissed, so the popup
		// is shown over the unchanged scene.
		_background.SetReSpinsBackground();
		_publisher.SendMessage(new Start());
		_panel.UpdateCounter(_response.Current.ReSpinCount);
		// The mode switch is the final awaited step, after the counter already holds the respin
		// count.
		await _switcher.SwitchAsync(_config.RespinSlotMode, token);
	}
}
