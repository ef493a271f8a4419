/*
 * Controller that loads the planet respins popup, shows it modally on the current stage and
 * completes with no value once the show ends. The popup is created in OnInitializeAsync, which
 * must finish before OnStart uses it. If the stage token cancels during the show, the controller
 * is cancelled. The popup is disposed together with the controller.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.MiniGame
{
    /// <summary>
    /// Shows slot 390's planet respins popup over the stage and ends when it is closed.
    /// </summary>
    public class Slot390PlanetRespinsPopupController<TPopup> : ControllerWithResultBase
        where TPopup : Slot390PlanetRespinsPopup
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private TPopup _popup;

        public Slot390PlanetRespinsPopupController(IStageHolder stageHolder, ISlotUiControlFactory slotUiControlFactory)
        {
            _stageHolder = stageHolder;
            _slotUiControlFactory = slotUiControlFactory;
        }

        protected override async Task OnInitializeAsync()
        {
            _popup = await _slotUiControlFactory.CreateAndInitializeAsync<TPopup>(_stageHolder.CurrentStage.StageCancellationToken);
        }

        protected override async void OnStart()
        {
            try
            {
                var stage = _stageHolder.CurrentStage;
                // Completion waits until the modal show task has finished.
                await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);

                Complete(Unit.Nothing);
            }
            catch (OperationCanceledException)
            {
                // A cancelled show ends the controller as cancelled rather than completed.
                Cancel();
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional, because disposal can happen before initialization has created the
            // popup.
            _popup?.Dispose();
        }
    }
}
