/*
 * A worker that, when run, updates the Slot307 progress display and plays the Free win-line action
 * at the same time. It needs no call order of its own: all dependencies come in through the
 * constructor, and each DoWorkAsync call reads fresh progress data.
 */
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Monosyne.Ext;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot307.Progress;

namespace TelmeRia.Slot.Slot.Slot318.Animations
{
    public class Slot318RegularSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot307ProgressController _progressController;
        private readonly Slot307ProgressDataProvider _progressDataProvider;
        private readonly WinLineActionFactory _winLineFactory;

        public Slot318RegularSpinStopWorker(IFramePulse framePulse,
            WinLineActionFactory winLineFactory,
            ISlot307ProgressController progressController, Slot307ProgressDataProvider progressDataProvider)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
            _progressController = progressController;
            _progressDataProvider = progressDataProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // Both tasks start before either is awaited, so they run together. The returned task
            // completes only after both finish, and it carries a fault or cancellation from either
            // one. The progress data is read once, when this call is made.
            return Task.WhenAll(_progressController.SetProgressAsync(_progressDataProvider.GetData(), token),
                _framePulse.StartActionSafeAsync(_winLineFactory.Create(WinLineActionType.Free), token));
        }
    }
}
