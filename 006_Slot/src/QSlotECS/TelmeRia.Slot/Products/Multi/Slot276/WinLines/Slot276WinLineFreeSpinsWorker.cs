/*
 * Plays the SpinCharacter win-line action as a worker. It asks WinLineActionFactory for a new
 * action on each run and starts it on the frame pulse, which ends when the action finishes or the
 * token is cancelled.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot276.WinLines
{
    public class Slot276WinLineFreeSpinsWorker : IWorker
    {
        private readonly WinLineActionFactory _winLineActionFactory;
        private readonly IFramePulse _framePulse;

        public Slot276WinLineFreeSpinsWorker(WinLineActionFactory winLineActionFactory, IFramePulse framePulse)
        {
            _winLineActionFactory = winLineActionFactory;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Unlike Slot276WildWinLineFreeSpinWorker, this worker does not hold a provider and
            // gets the action from the factory by its WinLineActionType.
            return _framePulse.StartActionAsync(_winLineActionFactory.Create(WinLineActionType.SpinCharacter), token).WithCancellation(token);
        }
    }
}
