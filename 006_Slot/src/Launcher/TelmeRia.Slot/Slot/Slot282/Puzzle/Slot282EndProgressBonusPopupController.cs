/*
 * Controller that builds the end-of-progress bonus popup, fills in the prize from the DTO, shows
 * it modally on the current stage's screen and completes with Unit once it is dismissed.
 * OnInitializeAsync creates the popup and OnStart shows it. If creation was cancelled, _popup
 * stays null and OnStart returns without completing. Stage cancellation in either step is
 * swallowed, and OnDispose disposes the popup.
 */
using System;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot282.Puzzle
{
    public class Slot282EndProgressBonusPopupController : ControllerWithResultBase
    {
        private readonly IStageHolder _stageHolder;

        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private Slot282EndProgressBonusPopup? _popup;

        private readonly Slot282EndProgressBonusDto _endProgressBonusDto;

        public Slot282EndProgressBonusPopupController(IStageHolder stageHolder, ISlotUiControlFactory slotUiControlFactory,
            Slot282EndProgressBonusDto endProgressBonusDto)
        {
            _stageHolder = stageHolder;
            _slotUiControlFactory = slotUiControlFactory;
            _endProgressBonusDto = endProgressBonusDto;
        }

        protected override async Task OnInitializeAsync()
        {
            var cancellationToken = _stageHolder.CurrentStage.StageCancellationToken;
            try
            {
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot282EndProgressBonusPopup>(cancellationToken);
                _popup.SetWinAmount(_endProgressBonusDto.WinAmount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            base.OnStart();

            // The popup is null when initialization was cancelled; in that case the controller
            // never calls Complete.
            if (_popup == null)
            {
                return;
            }

            try
            {
                var stage = _stageHolder.CurrentStage;
                var cancellationToken = stage.StageCancellationToken;
                await stage.Screen.ShowModalPopupV3Async(_popup, cancellationToken);
                // Reached only when the modal wait ends normally; cancellation skips completion.
                Complete(Unit.Nothing);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Nothing to stop here; cleanup happens in OnDispose.
        /// </summary>
        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
