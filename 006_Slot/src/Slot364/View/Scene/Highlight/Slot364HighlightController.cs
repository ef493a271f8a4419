/*
 * Owns the highlight UI control. It creates the control during initialization and exposes it both
 * as a scene node and as a win animation. The footer component adds View to its border, and the
 * free-spin retrigger calls WinAsync. Both need OnInitializeAsync to have finished first.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Threading;
	using System.Threading.Tasks;
	using Slots.Common.Controllers;
	using Slots.Common.Machines.Resources;
	using Slots.Common.Screen;
	using Slots.Common.StagesBase;
	using Monosyne.Scene.V3;

	public class Slot364HighlightController : ControllerBase
	{
		private readonly ISlotUiControlFactory _controlFactory;
		private readonly IStageHolder _stageHolder;

		private Slot364HighlightUiControl _highlightUiControl;

		/// <summary>
		/// Null until OnInitializeAsync has created the control.
		/// </summary>
		public AbstractNode View => _highlightUiControl;

		public Slot364HighlightController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder)
		{
			_controlFactory = controlFactory;
			_stageHolder = stageHolder;
		}

		protected override async Task OnInitializeAsync()
		{
			_highlightUiControl = await _controlFactory.CreateAndInitializeAsync<Slot364HighlightUiControl>(_stageHolder.CurrentStage.StageCancellationToken);
		}

		public Task WinAsync(CancellationToken token)
		{
			return _highlightUiControl.WinAsync(token);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			// The null-conditional covers disposal before initialization created the control.
			_highlightUiControl?.Dispose();
		}
	}
}
