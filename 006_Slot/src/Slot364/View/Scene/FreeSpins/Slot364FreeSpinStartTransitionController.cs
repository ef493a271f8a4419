/*
 * Builds the scatter-to-free-spin transition for slot 364. The transition action wraps
 * GetTransitionAsync with the cancellation token of the current stage. The response's free-spin
 * mode id picks the path. A normal start goes to the Slot275 free-spin controller. A retrigger
 * updates the footer counter, plays the highlight win and pauses before the transition ends.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Threading.Tasks;
	using Monosyne;
	using Monosyne.Actions.Interval;
	using TelmeRia.Core.Actions;
	using TelmeRia.Core.ReelNetAPI;
	using TelmeRia.Shared.Slot.SlotCommon.GameStateMachine.Transitions;
	using TelmeRia.Slot.Actions.Lines;
	using TelmeRia.Slot.Footer;
	using TelmeRia.Slot.Slot.Slot275.FreeSpins;
	using Slots.Common;
	using Slots.Common.Helpers;
	using Slots.Common.StagesBase;

	public class Slot364FreeSpinStartTransitionController : TransitionControllerBase
	{
		/// <summary>
		/// Mode id that marks a retrigger. Every other id starts free spins the normal way.
		/// </summary>
		private const int RetriggerFsModeId = 1;

		/// <summary>
		/// Pause after the highlight, passed to GameTimer.Wait.
		/// </summary>
		private const int SpinStartDelay = 1000;

		private readonly IResponseProvider<SpinResponse> _response;

		private readonly Slot364HighlightController _highlightController;

		private readonly ISlot275FreeSpinController _controller;

		private readonly ISpinStopFooter _footer;

		private readonly IEventPublisher _publisher;

		private readonly IStageHolder _stage;

		public Slot364FreeSpinStartTransitionController(
			Slot364HighlightController highlightController,
			ISlot275FreeSpinController controller,
			IStageHolder stage,
			IResponseProvider<SpinResponse> response,
			IEventPublisher publisher,
			WinLineActionFactory winLineFactory,
			IFramePulse pulse,
			ISpinStopFooter footer)
		{
			_highlightController = highlightController;
			_controller = controller;
			_stage = stage;
			_response = response;
			_publisher = publisher;
			_footer = footer;
		}

		internal override AbstractIntervalAction BuildTransitionAction()
		{
			// The token comes from the stage that is current when the action is built.
			return new LazyTaskAction(this.GetTransitionAsync, _stage.CurrentStage.StageCancellationToken);
		}

		protected override TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex GetTransitionIndex()
		{
			// Registers this controller for the transition from the Scatter state to the FreeSpin
			// state.
			return TelmeRia.Core.BaseGame.GenericStateMachine.TransitionIndex.FromType<TelmeRia.Core.BaseGame.GameStateMachine.Transitions.ScatterToFreeSpin<SpinResponse>>("Scatter", "FreeSpin");
		}

		private Task GetTransitionAsync(System.Threading.CancellationToken token)
		{
			if (_response.Current.freeSpinModeId != RetriggerFsModeId)
			{
				return _controller.StartFreeSpinsAsync(token);
			}

			return this.StartRetriggerAsync(token);
		}

		private async Task StartRetriggerAsync(System.Threading.CancellationToken token)
		{
			// The counter shows the number of FreeSpins entries against TotalFreeSpins. The
			// multiplier shown is one more than IncreasingFreeSpinMultiplier; example: a value of
			// 2 displays 3.
			_footer.SetFreeSpinsCounter(_response.Current.FreeSpins.Count, _response.Current.TotalFreeSpins, _response.Current.IncreasingFreeSpinMultiplier + 1);
			await _highlightController.WinAsync(token);
			// Holds for SpinStartDelay after the highlight animation before the transition
			// completes.
			await GameTimer.Wait(SpinStartDelay, token: token).WithCancellation(token);
		}
	}
}
