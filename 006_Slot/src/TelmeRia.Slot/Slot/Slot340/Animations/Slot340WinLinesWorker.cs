/*
 * Plays the current spin's win lines and then clears the lines in every case. DoWorkAsync asks the
 * factory for the scatter payment line action when the current response is a scatter spin, and for
 * the Normal action otherwise. It runs that action on the frame pulse under the worker's token. A
 * cancellation is swallowed, and the finally block then runs a ClearLinesAction under the current
 * stage's token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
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
    /// The win lines of the spin (its scatter payment lines on a scatter spin), then the lines cleared, as slot 376's worker does.
    /// </summary>
    public class Slot340WinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public Slot340WinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory, IReelsLinesObject lineRenderer,
            IStageHolder stageHolder, IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
            _spinResponseProvider = spinResponseProvider;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // An already-cancelled token skips the win lines, but the finally block still
                // clears the lines.
                if (!token.IsCancellationRequested)
                {
                    var action = _winLineFactory.Create(_spinResponseProvider.Current.IsScatter
                        ? WinLineActionType.ScatterPaymentLineLine
                        : WinLineActionType.Normal);
                    await _framePulse.StartActionSafeAsync(action, token);
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                var action = new ClearLinesAction(_lineRenderer);
                // The stage's token is used instead of the worker's, so a cancelled worker token
                // does not also cancel the clearing.
                await _framePulse.StartActionSafeAsync(action, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
