/*
 * Runs the hold-scatter nudge as a worker step. If starting the nudge throws, the error is logged
 * to the feature error stream and a blocking popup is shown. After the popup, the step ends with
 * OperationCanceledException, so the caller sees the work as cancelled rather than completed.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Slots.Common.Analytics.EventStreaming;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat
{
    internal class Slot317HoldScatFeatureWorker : IWorker
    {
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;
        private readonly IFeaturesErrorsEventStream _errorsEventStream;
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;

        public Slot317HoldScatFeatureWorker(Slot317HoldScatFeatureController holdScatFeatureController,
            IFeaturesErrorsEventStream errorsEventStream, IMachineOpenPopupManager machineOpenPopupManager)
        {
            _holdScatFeatureController = holdScatFeatureController;
            _errorsEventStream = errorsEventStream;
            _machineOpenPopupManager = machineOpenPopupManager;
        }

        public async Task DoWorkAsync(CancellationToken token)
        { 
            try
            {
                // StartNudging is synchronous, so the try block catches any exception it throws
                // before this method first awaits.
                _holdScatFeatureController.StartNudging();
            }
            catch (System.Exception e)
            {
                _errorsEventStream.LogFeatureError(GameErrorsEventType.HoldScatFeature, e.Message, e);
                // The error has been logged before the popup opens, so it is recorded even if
                // opening the popup fails.
                await ShowSomethingWentWrongPopup(token);
            }
        }

        private async Task ShowSomethingWentWrongPopup(CancellationToken token)
        {
            await _machineOpenPopupManager.OpenPopupAsync<TelmeRia.Shared.Popups.SomethingWentWrong.SlotSomethingWentWrongPopupController, Unit, Unit>(
                Unit.Nothing, token, BlockingActionCommandType.OpenPopup);
            // Thrown only after the popup task completes. If the popup call itself throws, that
            // exception propagates in place of this one.
            throw new System.OperationCanceledException();
        }
    }
}
