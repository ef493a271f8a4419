/*
 * Runs after each free spin stops. It plays the watermark upgrade progress, reveals hidden sticky
 * icons and sets every sticky object to "state_1". It then plays the free-spin win-line action and
 * clears the drawn lines afterwards. Each step is awaited in turn, so the win lines start only
 * after the progress action's task completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot292.StickyIcons;
using TelmeRia.Slot.Slot.Slot292.Watermark;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot292.Workers
{
    public class Slot292FreeSpinsStopWorker : IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;
        private readonly Slot292StickyIconsController _stickyIconsController;
        private readonly Slot292StickyWatermarkController _watermarkController;
        private readonly IReelsLinesObject _lineRenderer;

        public Slot292FreeSpinsStopWorker(WinLineActionFactory actionFactory, IFramePulse framePulse, Slot292StickyIconsController stickyIconsController, Slot292StickyWatermarkController watermarkController, IReelsLinesObject lineRenderer)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
            _stickyIconsController = stickyIconsController;
            _watermarkController = watermarkController;
            _lineRenderer = lineRenderer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // Unlike the regular after-stop worker, there is no separate timer wait for the
            // progress action's duration here.
            await _framePulse.StartActionSafeAsync(_watermarkController.GetUpgradeProgressAction(), token);
            _stickyIconsController.ShowHiddenStickyIcons();
            // This uses the same state name that the recovery worker passes, so icons look alike
            // after a live spin and after a restore.
            _stickyIconsController.SetAllStickyObjectsState("state_1");
            await _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.FreeSpin), token);
            // Clearing happens only once the win-line action's task ends, so lines stay visible
            // for the whole action.
            _lineRenderer.DrawableLines.Clear();
        }
    }
}
