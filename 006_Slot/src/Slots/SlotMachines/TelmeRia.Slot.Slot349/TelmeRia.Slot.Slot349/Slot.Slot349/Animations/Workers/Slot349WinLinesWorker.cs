/*
 * Plays the default win-line presentation after a spin by asking the win-line factory for the
 * WinLineActionType.Default action and running it on the frame pulse with the given token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Scene;

namespace TelmeRia.Slot.Slot.Slot349.Animations.Workers
{
    public class Slot349WinLinesWorker : IWorker
    {
        private readonly ISlotStateProvider _stateProvider;
        private readonly IFramePulse _framePulse;
        private readonly WinLineActionFactory _winLineFactory;

        public Slot349WinLinesWorker(IFramePulse framePulse, WinLineActionFactory winLineFactory,
            ISlotStateProvider stateProvider)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
            _stateProvider = stateProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // A new action is requested from the factory on every run instead of being cached.
            var action = _winLineFactory.Create(WinLineActionType.Default);
            return _framePulse.StartActionSafeAsync(action, token);
        }
    }
}
