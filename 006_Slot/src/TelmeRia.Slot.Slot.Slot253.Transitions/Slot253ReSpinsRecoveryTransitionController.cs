/*
 * Rebuilds the respin presentation on the InitGame to RespinsRecovery transition, for a game that
 * starts with respins still in progress. Sticky icons are restored first. The slot then switches
 * to RespinSlotMode and frames are prepared, both as awaited tasks bound to the current stage's
 * cancellation token. Only after that does RespinRestoreActions update the win and show the respin
 * background, jackpot animations, lights, panel and cats.
 */
using State = TelmeRia.Shared.Slot.RespinsSlot.RespinsGenericGameStateMachineAdapter<TelmeRia.Core.ReelNetAPI.SpinResponse>;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
namespace TelmeRia.Slot.Slot.Slot253.Transitions
{
	using Core.ReelNetAPI;
	using Slots.Common.StagesBase;
	using Core.Actions;
	using Core.BaseGame.GenericStateMachine;
	using TelmeRia.Slot.RespinsSlot.Transitions;
	using MultiEngine.SlotSwitch;
	using Footer;
	using Jackpot;
	using Respin;
	using Shared.Slot.SlotCommon.GameStateMachine.Transitions;
	using Sticky;
	using SlotSwitcher;

	public class Slot253ReSpinsRecoveryTransitionController : TransitionControllerBase
	{
		private readonly IStageHolder _stage;
		private readonly ICatsController _cats;
		private readonly Slot253Config _config;
		private readonly ISlotSwitcher _switcher;
		private readonly IFrameController _frames;
		private readonly ISlot253WinUpdater _updater;
		private readonly IRespinPanelController _panel;
		private readonly IBackgroundSwitcher _background;
		private readonly IRespinLightsController _anticipator;
		private readonly IJackpotAnimationManager _jackpotManager;
		private readonly IStickyIconsController _stickyController;

		public Slot253ReSpinsRecoveryTransitionController(ISlotSwitcher switcher, 
			IStickyIconsController stickyController, 
			Slot253Config config, 
			IStageHolder stage, 
			IRespinPanelController panel,
			ICatsController cats, 
			IBackgroundSwitcher background, 
			IFrameController frames,
			IJackpotAnimationManager jackpotManager,
			IRespinLightsController anticipator, 
			ISlot253WinUpdater updater)
		{
			_cats = cats;
			_panel = panel;
			_stage = stage;
			_config = config;
			_frames = frames;
			_updater = updater;
			_switcher = switcher;
			_background = background;
			_anticipator = anticipator;
			_jackpotManager = jackpotManager;
			_stickyController = stickyController;
		}

		internal override AbstractIntervalAction BuildTransitionAction()
		{
			// The stage token is read once, when the action is built, and shared by both tasks;
			// only SwitchAsync also receives it through its lambda.
			var cancellationToken = _stage.CurrentStage.StageCancellationToken;
			return new SeriesAction(
				new FuncIntervalAction(_stickyController.RestoreStickyIcons),
				new LazyTaskAction(token => _switcher.SwitchAsync(_config.SwitcherConfig.RespinSlotMode, token), cancellationToken),
				new LazyTaskAction((token) => _frames.PrepareFramesAsync(), cancellationToken),
				new FuncIntervalAction(RespinRestoreActions));
		}

		private void RespinRestoreActions()
		{			
			// The begin-respins transition resets the win, but recovery updates it instead, so the
			// current win stays shown.
			_updater.UpdateWin();

			_background.ShowRespinBackground();
			_jackpotManager.UpdateJackpotAnimations();
			_anticipator.ShowLights();
			_panel.Show();
			_cats.Show();
		}

		protected override TransitionIndex GetTransitionIndex()
		{
			return TransitionIndex.FromType<InitToRespinsRecovery<SpinResponse>>(nameof(State.InitGame), nameof(State.RespinsRecovery));
		}
	}
}
