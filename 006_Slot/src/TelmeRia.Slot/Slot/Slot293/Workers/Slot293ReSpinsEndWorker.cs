/*
 * Leaves respin mode and returns to the regular slot. It first finishes the jackpot and win
 * animations, then tears down the respin UI and shows the end popup. After that it credits the
 * collapsing win, switches slot mode, and publishes End. Each await finishes before the next step,
 * so the visual order below is fixed.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot253.Footer;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot;
using Slots.Common;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293ReSpinsEndWorker : IWorker
{
	private readonly IGameSession _session;

	private readonly ISlotSwitcher _switcher;

	private readonly IEventPublisher _publisher;

	private readonly IReSpinsEndPopupController _popup;

	private readonly Slot293IconsController _icons;

	private readonly IRespinPanelController _counter;

	private readonly ISlotSwitcherModesEngineConfig _config;

	private readonly Slot293ReSpinsWinAnimator _animator;

	private readonly ISlot275FreeSpinsPanelController _panel;

	private readonly Slot293BackgroundController _background;

	private readonly Slot293StickyIconsController _controller;

	private readonly IResponseProvider<SpinResponse> _response;

	private readonly Slot293JackpotAnimationController _jackpots;

	private readonly Slot293MultiJackpotPopupController _multiJackpot;

	public Slot293ReSpinsEndWorker(Slot293StickyIconsController controller, ISlotSwitcherModesEngineConfig config, IRespinPanelController counter, ISlotSwitcher switcher, IResponseProvider<SpinResponse> response, Slot293BackgroundController background, Slot293JackpotAnimationController jackpots, Slot293ReSpinsWinAnimator animator, IGameSession session, IReSpinsEndPopupController popup, ISlot275FreeSpinsPanelController panel, IEventPublisher publisher, Slot293MultiJackpotPopupController multiJackpot, Slot293IconsController icons)
	{
		_multiJackpot = multiJackpot;
		_background = background;
		_controller = controller;
		_publisher = publisher;
		_response = response;
		_switcher = switcher;
		_jackpots = jackpots;
		_animator = animator;
		_session = session;
		_counter = counter;
		_config = config;
		_icons = icons;
		_popup = popup;
		_panel = panel;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		// Jackpot animations are updated with false and reset. The multi-jackpot popups and final
		// win animations then play before any respin UI is removed.
		await _jackpots.UpdateJackpotAnimationsAsync(false, token);
		_jackpots.ResetAnimations();
		await _multiJackpot.ShowMultiJackpotPopupsAsync(token);
		await _animator.ShowFinalAnimationsAsync(token);
		// The counter, sticky icons, panel, jackpot animations and background are torn down before
		// the end popup, so the popup appears over the base game background.
		_counter.Hide();
		_controller.ResetAll();
		_panel.SetEnabled(false);
		_jackpots.Unload();
		_background.SetBaseGameBackground();
		await _popup.ShowPopupAsync(token);
		// Coins are credited only after the popup closes. The amount is the current response's
		// CollapsingWinAmount, the same value the recovery worker shows in the footer.
		_session.AddToCoinsFromSlot(_response.Current.CollapsingWinAmount);
		await _switcher.SwitchAsync(_config.RegularSlotMode, token);
		// The End message task is not awaited, so icon randomizing does not wait for its handlers.
		_publisher.SendMessageAsync(new End());
		// Regular icons are randomized last, after the switch back to regular slot mode.
		_icons.RandomizeRegularIcons();
	}
}
