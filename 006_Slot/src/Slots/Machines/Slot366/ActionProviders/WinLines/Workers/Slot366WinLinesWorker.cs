/*
 * Plays the win-line animation for slot 366 and then clears the drawn lines. The clear runs in
 * finally, so the lines are removed whether the animation ends, fails or is cancelled.
 */
namespace TelmeRia.Slot.Slot.Slot366.ActionProviders.WinLines.Workers
{
	using System.Threading;
	using System.Threading.Tasks;
	using TelmeRia.Core.ReelsSceneObjects;
	using TelmeRia.Shared.Slot.WorkersInfra.Workers;
	using TelmeRia.Slot.Actions.Lines;
	using Monosyne;
	using Monosyne.Ext;
	using Slots.Common.StagesBase;

	public class Slot366WinLinesWorker : IWorker
	{
		private readonly IFramePulse _framePulse;
		private readonly WinLineActionFactory _winLineFactory;
		private readonly IReelsLinesObject _lineRenderer;
		private readonly IStageHolder _stageHolder;

		public Slot366WinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory, IReelsLinesObject lineRenderer, IStageHolder stageHolder)
		{
			this._framePulse = framePulse;
			this._winLineFactory = winLineFactory;
			this._lineRenderer = lineRenderer;
			this._stageHolder = stageHolder;
		}

		public async Task DoWorkAsync(CancellationToken token)
		{
			try
			{
				// Builds the animation variant of the win-line action from the shared factory.
				var animation = this._winLineFactory.Create(WinLineActionType.Animation);
				await this._framePulse.StartActionSafeAsync(animation, token);
			}
			finally
			{
				var clearLinesAction = new ClearLinesAction(this._lineRenderer);
				// The clear uses the stage's token instead of the worker's token. Cancelling the
				// worker therefore does not also cancel clearing the lines.
				await this._framePulse.StartActionSafeAsync(clearLinesAction, this._stageHolder.CurrentStage.StageCancellationToken);
			}
		}
	}
}
