/*
 * A worker that removes the drawn win lines from one engine's line renderer, running the clear as
 * an action through the frame pulse.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot400.WinLines
{
    public class Slot400ClearWinLinesWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly IMultiEngineReelsLinesObject _lineRenderer;
        private readonly Slot336SwitcherConfig _slotSwitcher;
        public Slot400ClearWinLinesWorker(IFramePulse framePulse, IMultiEngineReelsLinesObject lineRenderer, Slot336SwitcherConfig slotSwitcher)
        {
            _framePulse = framePulse;
            _lineRenderer = lineRenderer;
            _slotSwitcher = slotSwitcher;
        }
        public Task DoWorkAsync(CancellationToken token)
        {
            // The renderer is picked at index FreeSpinSlotMode from the switcher config, so the
            // lines that get cleared follow that setting. A new action is built on every call.
            var clearLines = new ClearLinesAction(_lineRenderer.MultiLinesRenderObjects[_slotSwitcher.FreeSpinSlotMode]);
            return _framePulse.StartActionSafeAsync(clearLines, token);
        }
    }
}
