/*
 * Runs the single win line action on the frame pulse once the reels have stopped, and returns a
 * task tied to that action and the given token.
 */
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot343.SlotWorkers
{
    public class Slot343AfterSlotStopWorker : IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;

        public Slot343AfterSlotStopWorker(WinLineActionFactory actionFactory, IFramePulse framePulse)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // A new action is created on every call.
            return _framePulse.StartActionAsync(_actionFactory.Create(WinLineActionType.SingleWinLine), token);
        }
    }
}
