/*
 * Plays the auto-spin win-line action from the WinLineActionFactory and, whatever happens, clears
 * the drawn lines afterwards.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Actions;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot340.Animations
{
    /// <summary>
    /// The win lines of the spin that ends the frenzy, shown as auto spins' lines (the frenzy plays as auto spins), then
    /// the lines cleared.
    /// </summary>
    public class Slot340EndFrenzyWinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;

        public Slot340EndFrenzyWinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer, IStageHolder stageHolder)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // A token already cancelled skips the lines and goes straight to the clearing.
                if (!token.IsCancellationRequested)
                {
                    await _framePulse.StartActionSafeAsync(_winLineFactory.Create(WinLineActionType.AutoSpin), token);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                var action = new ClearLinesAction(_lineRenderer);
                // Uses the current stage's token instead of the worker's, so the clear still runs
                // after the worker's token is cancelled; only a cancelled stage stops it.
                await _framePulse.StartActionSafeAsync(action, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
