/*
 * Plays the current spin's win-line presentation and then clears the drawn lines. Nothing runs
 * when the response has no win lines. Clearing sits in a finally block, so it also runs when the
 * presentation throws or its token is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361.Workers
{
    public class Slot361WinLinesWorker : IWorker
    {
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IEventAggregator _eventAggregator;
        private readonly WinLineActionFactory _winLineFactory;
        private readonly IReelsLinesObject _lineRenderer;
        private readonly IStageHolder _stageHolder;
        
        public Slot361WinLinesWorker(
            IFramePulse framePulse,
            IEventAggregator eventAggregator,
            WinLineActionFactory winLineFactory,
            IReelsLinesObject lineRenderer,
            IStageHolder stageHolder,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _framePulse = framePulse;
            _eventAggregator = eventAggregator;
            _winLineFactory = winLineFactory;
            _lineRenderer = lineRenderer;
            _stageHolder = stageHolder;
            _spinResponseProvider = spinResponseProvider;
        }

        /// <summary>
        /// First the WinLineEvents.Start message goes out, then the simple win-line action runs
        /// under the worker's token.
        /// </summary>
        public async Task DoWorkAsync(CancellationToken token)
        {
            if (_spinResponseProvider.Current.WinLines.IsNullOrEmpty())
            {
                return;
            }
            try
            {
                var winLinesAction = _winLineFactory.Create(WinLineActionType.Simple);
                _eventAggregator.SendMessage<WinLineEvents.Start>();
                await _framePulse.StartActionSafeAsync(winLinesAction, token);
            }
            finally
            {
                var clearLinesAction = new ClearLinesAction(_lineRenderer);
                // Clearing runs under the current stage's cancellation token, not the worker's
                // token, so cancelling the worker does not stop the lines from being removed.
                await _framePulse.StartActionSafeAsync(clearLinesAction, _stageHolder.CurrentStage.StageCancellationToken);
            }
        }
    }
}
