/*
 * Builds the sequence that closes a respin round on the Stop to EndOfRespins transition. Lights
 * are hidden, then sticky-icon and jackpot win animations play and the win is updated. The respin
 * controller's finish animations and a background change follow. EndRespinActions then removes the
 * respin visuals and switches back to RegularSlotMode. The steps are chained in a single
 * SequenceInterval in that order, so the teardown comes after every animation has been queued
 * ahead of it.
 */
using State = TelmeRia.Shared.Slot.RespinsSlot.RespinsGenericGameStateMachineAdapter<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
namespace TelmeRia.Slot.Slot.Slot253.Transitions
{
	using Core.ReelNetAPI;
	using Core.BaseGame.GenericStateMachine;
	using TelmeRia.Slot.RespinsSlot.Transitions;
	using MultiEngine.SlotSwitch;
	using Footer;
	using Actions;
	using Animations;
	using Respin;
	using Jackpot;
	using SlotCommon;
	using Shared.Slot.SlotCommon.GameStateMachine.Transitions;
	using Slots.Common.Screen;
	using Slots.Common.Scene;
	using Sticky;
	using SlotSwitcher;

	public class Slot253EndReSpinsTransitionController : TransitionControllerBase
	{
		private readonly IGemController _gems;
		private readonly ICatsController _cats;
		private readonly Slot253Config _config;
		private readonly ISlotSwitcher _switcher;
		private readonly IFrameController _frames;
		private readonly ISlot253WinUpdater _updater;
		private readonly IRespinPanelController _panel;
		private readonly IBackgroundSwitcher _background;
		private readonly ILastJackpotWonProvider _lastJackpot;
		private readonly IRespinLightsController _anticipator;
		private readonly IStickyIconsController _stickyController;
		private readonly ISlot253RespinController _respinController;
		private readonly Slot253JackpotWinAnimationProvider _winAnimator;
		private readonly IResponseProvider<SpinResponse> _responseProvider;

		public Slot253EndReSpinsTransitionController(ISlotSwitcher switcher, IResponseProvider<SpinResponse> responseProvider, IStickyIconsController stickyController, ISlot253RespinController respinController, IRespinPanelController panel, IFrameController frames, Slot253Config config, IGemController gems, Slot253JackpotWinAnimationProvider winAnimator, ICatsController cats, IBackgroundSwitcher background, IRespinLightsController anticipator, ILastJackpotWonProvider lastJackpot, ISlot253WinUpdater updater)
		{
			_gems = gems;
			_cats = cats;
			_panel = panel;
			_config = config;
			_frames = frames;
			_updater = updater;
			_switcher = switcher;
			_background = background;
			_lastJackpot = lastJackpot;
			_winAnimator = winAnimator;
			_anticipator = anticipator;
			_respinController = respinController;
			_responseProvider = responseProvider;
			_stickyController = stickyController;
		}

		internal override AbstractIntervalAction BuildTransitionAction()
		{

			// The background is chosen once, while the sequence is being built. If the current
			// response has any free spins (for example, FreeSpins.Count of 2), the free-spin
			// background is shown; with a count of 0, the regular one is shown.
			var backgroundAction = _responseProvider.Current.FreeSpins.Count > 0 ? new FuncIntervalAction(_background.ShowFreeSpinBackground) : new FuncIntervalAction(_background.ShowRegularBackground);
			return new SequenceInterval(
				new FuncIntervalAction(_anticipator.HideLights),
				_stickyController.GetWinAction(),
				_winAnimator.GetWinAnimation(),
				new FuncIntervalAction(_updater.UpdateWin),
				_respinController.GetFinishAnimations(),
				backgroundAction,
				new FuncIntervalAction(EndRespinActions)
				);
		}

		/// <summary>
		/// Runs last, so win animations stop and icons are unstuck only after the finish
		/// animations. The jackpot, gem and sticky state is cleared before the slot switches back
		/// to RegularSlotMode and the panel hides.
		/// </summary>
		private void EndRespinActions()
		{
			_cats.Hide();
			_frames.Hide();
			_gems.DisableLights();
			_lastJackpot.ClearJackpot();
			_winAnimator.StopAnimations();
			_stickyController.UnstickIcons();

			_switcher.Switch(_config.SwitcherConfig.RegularSlotMode);
			_panel.Hide();
		}

		protected override TransitionIndex GetTransitionIndex()
		{
			// Binds this controller to the StopToEndRespins transition from Stop to EndOfRespins.
			return TransitionIndex.FromType<StopToEndRespins<SpinResponse>>(nameof(State.Stop), nameof(State.EndOfRespins));
		}
	}
}
