/*
 * Shows the win lines by creating a WinLines action from the factory and running it on the frame
 * pulse. The returned task lets the worker sequence wait for the action to end, and the token is
 * passed on for cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot277.FreeSpins.Workers
{
    public class Slot277WinLineFreeSpinsWorker : IWorker
    {
        private readonly WinLineActionFactory _winLineActionFactory;
        private readonly IFramePulse _framePulse;

        public Slot277WinLineFreeSpinsWorker(WinLineActionFactory winLineActionFactory, IFramePulse framePulse)
        {
            _winLineActionFactory = winLineActionFactory;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            var action = _winLineActionFactory.Create(WinLineActionType.WinLines);
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
