/*
 * A worker whose only job is to play the Free win-line action through the frame pulse. It returns
 * the frame pulse's task, so callers wait on the animation itself.
 */
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot318.Animations
{
    public class Slot318FreeSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly WinLineActionFactory _winLineFactory;

        public Slot318FreeSpinStopWorker(IFramePulse framePulse,
            WinLineActionFactory winLineFactory)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // The factory builds a new action on each call, and the token goes straight to the
            // frame pulse.
            return _framePulse.StartActionSafeAsync(_winLineFactory.Create(WinLineActionType.Free), token);
        }
    }
}
