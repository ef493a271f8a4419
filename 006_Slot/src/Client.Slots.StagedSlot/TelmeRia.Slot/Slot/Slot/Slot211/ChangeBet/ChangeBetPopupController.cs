/*
 * Controller that loads the change-bet popup during async initialization and, when started, shows
 * it modally and completes with the popup's bool. Both steps use the current stage's cancellation
 * token, so leaving the stage stops the load or the wait.
 */
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot211.ChangeBet
{
    public class ChangeBetPopupController : ControllerWithResultBase<bool>
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private ChangeBetPopup _popup;

        public ChangeBetPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            // If the stage token is cancelled while the popup is loading, the
            // OperationCanceledException is caught here, and initialization finishes without
            // raising and without a popup assigned.
            try
            {
                var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<ChangeBetPopup>(cancellationToken);
            }
            catch (System.OperationCanceledException)
            {

            }
        }

        protected override async void OnStart()
        {
            var stage = _stageHolder.CurrentStage;
            // The awaited value is false from the cancel button or true from the back button, and
            // Complete hands it to whoever opened this controller.
            Complete(await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken));
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
