/*
 * Plays the winning lines one at a time. It asks WinLineActionFactory for a OneByOne action and
 * runs it on the frame pulse, finishing when that action ends or the token cancels it. A new
 * action is requested on every run.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370WinLinesWorker: IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly WinLineActionFactory _winLineFactory;

        public Slot370WinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            return _framePulse.StartActionAsync(_winLineFactory.Create(WinLineActionType.OneByOne), token).WithCancellation(token);
        }
    }
}
