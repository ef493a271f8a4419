/*
 * Handles the end of a regular spin by asking the win-line action factory for an action chosen by
 * the current slot state. It runs that action on the frame pulse while, in parallel, passing the
 * progress data provider's data to the progress controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Slot.Slot307.Progress;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot307.Animations
{
    public class Slot307RegularSpinStopWorker : IWorker
    {
        private readonly IFramePulse _framePulse;
        private readonly ISlot307ProgressController _progressController;
        private readonly Slot307ProgressDataProvider _progressDataProvider;
        private readonly ISlotStateProvider _stateProvider;
        private readonly WinLineActionFactory _winLineFactory;

        public Slot307RegularSpinStopWorker(IFramePulse framePulse,
                                          WinLineActionFactory winLineFactory,
                                          ISlotStateProvider stateProvider,
                                          ISlot307ProgressController progressController,
                                          Slot307ProgressDataProvider progressDataProvider)
        {
            _framePulse = framePulse;
            _winLineFactory = winLineFactory;
            _stateProvider = stateProvider;
            _progressController = progressController;
            _progressDataProvider = progressDataProvider;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // Free spins and autospins both map to AUTOSPIN; only a spin with neither flag set
            // gets REGULARSPIN.
            var actionType = _stateProvider.IsFreespins || _stateProvider.IsAutospins
                                 ? WinLineActionType.AUTOSPIN
                                 : WinLineActionType.REGULARSPIN;
            var action = _winLineFactory.Create(actionType);

            // The progress update and the win-line action run at the same time. The returned task
            // ends when both have finished and faults if either one does.
            return Task.WhenAll(_progressController.SetProgressAsync(_progressDataProvider.GetData(), token),
                                _framePulse.StartActionSafeAsync(action, token));
        }
    }
}
