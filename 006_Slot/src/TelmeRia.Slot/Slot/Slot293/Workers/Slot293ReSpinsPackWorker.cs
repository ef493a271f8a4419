/*
 * Closes one pack of respins and, if the response still reports respins, prepares the next pack.
 * Lights are hidden, the counter is zeroed, and the jackpot and final win animations play first.
 * The reset and start popup happen only when ReSpinCount is non-zero.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot253.Respin;
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins;
using TelmeRia.Slot.Slot.Slot293.ReSpins.Jackpot;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace TelmeRia.Slot.Slot.Slot293.Workers;

internal class Slot293ReSpinsPackWorker : IWorker
{
	private readonly Slot293IconsController _icons;

	private readonly IReSpinsStartPopupController _popup;

	private readonly IRespinLightsController _lights;

	private readonly IRespinPanelController _counter;

	private readonly Slot293ReSpinsWinAnimator _animator;

	private readonly Slot293CashIconsController _cashIcon;

	private readonly ISlot275FreeSpinsPanelController _panel;

	private readonly Slot293StickyIconsController _controller;

	private readonly IResponseProvider<SpinResponse> _response;

	private readonly Slot293JackpotAnimationController _jackpots;

	private readonly Slot293MultiJackpotPopupController _multiJackpot;

	public Slot293ReSpinsPackWorker(Slot293StickyIconsController controller, IResponseProvider<SpinResponse> response, IReSpinsStartPopupController popup, Slot293JackpotAnimationController jackpots, ISlot275FreeSpinsPanelController panel, Slot293ReSpinsWinAnimator animator, IRespinLightsController lights, IRespinPanelController counter, Slot293CashIconsController cashIcon, Slot293IconsController icons, Slot293MultiJackpotPopupController multiJackpot)
	{
		_popup = popup;
		_panel = panel;
		_icons = icons;
		_lights = lights;
		_counter = counter;
		_cashIcon = cashIcon;
		_animator = animator;
		_response = response;
		_jackpots = jackpots;
		_controller = controller;
		_multiJackpot = multiJackpot;
	}

	public async Task DoWorkAsync(CancellationToken token)
	{
		_lights.HideLights();
		_counter.UpdateCounter(0);
		await _jackpots.UpdateJackpotAnimationsAsync(false, token);
		_jackpots.ResetAnimations();
		await _multiJackpot.ShowMultiJackpotPopupsAsync(token);
		await _animator.ShowFinalAnimationsAsync(token);
		// With ReSpinCount 0, the worker stops after the animations and leaves the icons, panel
		// and counter as they are.
		if (_response.Current.ReSpinCount != 0)
		{
			// This removes the first value of the first FREE_SPINS_INFO feature in the shared
			// response, so the next entry moves to index 0. First throws when no feature has that
			// trigger type, and RemoveAt(0) throws when Values is empty.
			_response.Current.Features.Where((FeatureMessage f) => f.TriggerType == "FREE_SPINS_INFO").First().Values.RemoveAt(0);
			_icons.ResetRespinIcons();
			_controller.ResetAll();
			// The panel is enabled and the cash icon refreshed before the popup, so the popup
			// shows over the prepared state.
			_panel.SetEnabled(true);
			_cashIcon.UpdateIcon();
			await _popup.ShowPopupAsync(token);
			// The counter gets the new count only after the popup closes. Until then it shows the
			// 0 set at the start of the method.
			_counter.UpdateCounter(_response.Current.ReSpinCount);
		}
	}
}
