/*
 * Shows a modal popup with a single coin win amount. OnInitializeAsync creates the popup with the
 * current stage's cancellation token and writes the DTO's amount into it. OnStart then shows it
 * modally and completes with Unit.Nothing once the modal task finishes. If creation was cancelled,
 * the exception is swallowed and _popup stays null, so OnStart skips the popup and completes at
 * once. OnDispose disposes the popup if one was created.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot315.ScatterGame;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot315.Popups
{
    internal class Slot315CoinsPopupDto
    {
        /// <summary>
        /// Raw amount as supplied; the popup floors it when displaying.
        /// </summary>
        public double WinAmount { get; }

        public Slot315CoinsPopupDto(double winAmount)
        {
            WinAmount = winAmount;
        }

    }

    internal class Slot315CoinsWinPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private readonly Slot315CoinsPopupDto _jackpotDto;

        private readonly IStageHolder _stageHolder;

        private Slot315CoinsWinPopup _popup;

        public Slot315CoinsWinPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            Slot315CoinsPopupDto jackpotDto)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _jackpotDto = jackpotDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;

                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot315CoinsWinPopup>(token);
                _popup.ThrowCanceledIfNull();

                // Set before OnStart shows the popup, so it never appears with an empty amount.
                _popup.SetWinAmount(_jackpotDto.WinAmount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            if (_popup != null)
            {
                var viewControl = _stageHolder.CurrentStage;

                // Awaited, so the controller result below is only set after the modal has
                // finished.
                await viewControl.Screen.ShowModalPopupV3Async(_popup, viewControl.StageCancellationToken);
            }

            // Reached with or without a popup, so callers awaiting the result are released in both
            // cases.
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
