/*
 * Builds the animation sequence for the MakeRequest to Stop transition that starts respins. A
 * ReSpinInResult message goes out first, then each injected provider's action plays in turn, the
 * win is updated, and the win lines and frame preparation run as awaited tasks bound to the
 * current stage's cancellation token. The respin controller's start animations follow. Only then
 * does StartRespinActions move visuals and slot mode over to respin play, and the reel cover is
 * hidden last.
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
	using Actions;
	using System.Collections.Generic;
	using Slot214.Animations;
	using static TelmeRia.Shared.Slot.Events.SlotEvents;
	using Shared.Slot.Events;
	using Jackpot;
	using Respin;
	using Shared.Slot.SlotCommon.GameStateMachine.Transitions;
	using Sticky;
	using System.Linq;
	using SlotSwitcher;

	public class Slot253BeginReSpinsTransitionController : TransitionControllerBase
	{
		private readonly IStageHolder _stage;
		private readonly ICatsController _cats;
		private readonly Slot253Config _config;
		private readonly ISlotSwitcher _switcher;
		private readonly IFrameController _frames;
		private readonly IReelCoverController _cover;
		private readonly ISlot253WinUpdater _updater;
		private readonly ILineAnimator _lineAnimator;
		private readonly IBackgroundSwitcher _background;
		private readonly IRespinPanelController _respinPanel;
		private readonly IRespinLightsController _anticipator;
		private readonly Slots.Common.IEventAggregator _eventAggregator;
		private readonly IStickyIconsController _stickyController;
		private readonly ISlot253RespinController _respinController;
		private readonly IList<ISlotActionProvider> _actionProviders;
		private readonly IResponseProvider<SpinResponse> _responseProvider;
		private readonly IJackpotAnimationManager _jackpotManager;

		public Slot253BeginReSpinsTransitionController(ISlot253RespinController respinController, ISlotSwitcher switcher, ILineAnimator lineAnimator, ICatsController cats, IList<ISlotActionProvider> actionProviders, Slot253Config config, IResponseProvider<SpinResponse> responseProvider, IBackgroundSwitcher background, IRespinPanelController respinPanel, IStageHolder stage, ISlot253WinUpdater updater, IReelCoverController cover, IFrameController frames, IJackpotAnimationManager jackpotManager, IStickyIconsController stickyController, IRespinLightsController anticipator, Slots.Common.IEventAggregator eventAggregator)
		{
			_cats = cats;
			_cover = cover;
			_stage = stage;
			_frames = frames;
			_config = config;
			_updater = updater;
			_switcher = switcher;
			_background = background;
			_respinPanel = respinPanel;
			_anticipator = anticipator;
			_eventAggregator = eventAggregator;
			_lineAnimator = lineAnimator;
			_jackpotManager = jackpotManager;
			_actionProviders = actionProviders;
			_respinController = respinController;
			_stickyController = stickyController;
			_responseProvider = responseProvider;
		}

		internal override AbstractIntervalAction BuildTransitionAction()
		{
			// The steps run one after another, and the order matters: the win is updated and its
			// lines animated before StartRespinActions resets it.
			return new SeriesAction(
				new FuncIntervalAction(() =>
				{
					_eventAggregator.SendMessage<ReSpinInResult>();
				}, false), 
				new SequenceInterval(_actionProviders.Select(x => x.GetAction()).ToList()),
				new FuncIntervalAction(_updater.UpdateWin),
				new LazyTaskAction(token => _lineAnimator.ExecuteLineActionAsync(),
					_stage.CurrentStage.StageCancellationToken),
				new LazyTaskAction((token) => _frames.PrepareFramesAsync(), 
					_stage.CurrentStage.StageCancellationToken),

				_respinController.GetStartAnimations(),
				new FuncIntervalAction(StartRespinActions),
				_cover.Hide()
				);
		}
		
		/// <summary>
		/// Sticky icons are restored before the win reset and the switch to RespinSlotMode. The
		/// counter reads ReSpinCount from the current response, so the response provider must
		/// already hold the respin-starting response.
		/// </summary>
		private void StartRespinActions()
		{
			_stickyController.RestoreStickyIcons();

			_updater.ResetWin();

			_cats.Show();
			_background.ShowRespinBackground();
			_switcher.Switch(_config.SwitcherConfig.RespinSlotMode);
			_respinPanel.UpdateCounter(_responseProvider.Current.ReSpinCount);

			_jackpotManager.UpdateJackpotAnimations();

			_anticipator.ShowLights();
		}
		
		/// <summary>
		/// Binds this controller to the MakeRequestToStopBeginRespins transition from MakeRequest
		/// to Stop.
		/// </summary>
		protected override TransitionIndex GetTransitionIndex()
		{
			return TransitionIndex.FromType<MakeRequestToStopBeginRespins<SpinResponse>>(nameof(State.MakeRequest), nameof(State.Stop));
		}
	}
}
