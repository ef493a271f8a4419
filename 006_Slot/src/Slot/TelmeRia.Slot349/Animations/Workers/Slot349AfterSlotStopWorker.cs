/*
 * Worker that creates a ShowWinLineOnWinMachineIcon win-line action and runs it through the frame
 * pulse. The returned task completes when that action finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349AfterSlotStopWorker : IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;

        public Slot349AfterSlotStopWorker(WinLineActionFactory actionFactory, IFramePulse framePulse)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // The factory's Create is called on every run, and the token is passed to
            // StartActionAsync for cancellation.
            return _framePulse.StartActionAsync(_actionFactory.Create(WinLineActionType.ShowWinLineOnWinMachineIcon), token);
        }
    }
}
