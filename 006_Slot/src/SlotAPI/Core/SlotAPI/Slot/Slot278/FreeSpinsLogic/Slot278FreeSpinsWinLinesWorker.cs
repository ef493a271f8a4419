/*
 * Plays the regular win-line action for a free spin through the frame pulse and waits for it to
 * finish. It then clears the drawn lines so they do not stay on the reels.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic
{

    public class Slot278FreeSpinsWinLinesWorker : IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;
        private readonly IReelsLinesObject _lineRenderer;

        public Slot278FreeSpinsWinLinesWorker(WinLineActionFactory actionFactory,
                                                IFramePulse framePulse,
                                                IReelsLinesObject lineRenderer)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
            _lineRenderer = lineRenderer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.Regular), token);
            // The clearing only happens after the action completes. If the await throws, the drawn
            // lines are left in place.
            _lineRenderer.DrawableLines.Clear();
        }
    }
}
