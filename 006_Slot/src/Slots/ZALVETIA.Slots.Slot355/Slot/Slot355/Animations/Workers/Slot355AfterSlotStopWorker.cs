/*
 * Creates the AfterSlotStopWithSound win-line action from the factory and plays it on the frame
 * pulse. The returned task follows that action, and the token is passed through for cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot355.Animations.Workers
{
    public class Slot355AfterSlotStopWorker : IWorker
    {
        private readonly WinLineActionFactory _actionFactory;
        private readonly IFramePulse _framePulse;

        public Slot355AfterSlotStopWorker(WinLineActionFactory actionFactory,
                                          IFramePulse framePulse)
        {
            _actionFactory = actionFactory;
            _framePulse = framePulse;
        }

        /// <summary>
        /// A new action is created on each call, so the worker can run again on every spin.
        /// </summary>
        public Task DoWorkAsync(CancellationToken token) => 
            _framePulse.StartActionSafeAsync(_actionFactory.Create(WinLineActionType.AfterSlotStopWithSound),
                                             token);
    }
}
