/*
 * Controller that builds the jackpot win popup from a jackpot dto, shows it as a modal popup on
 * the current stage and then reports completion. The popup is created in the initialization step
 * and displayed in the start step, and it is disposed along with the controller.
 */
namespace TelmeRia.Slot.Slot.Slot307.Jackpot
{
    using TelmeRia.Shared;

    using Monosyne;
    using Monosyne.Components;

    using Slots.Common.Controllers;
    using Slots.Common.Machines.Resources;
    using Slots.Common.StagesBase;

    using System;
    using System.Threading.Tasks;

    public class Slot307JackpotPopupController : ControllerWithResultBase
    {
        #region Variables

        private readonly Slot307JackpotDto _jackpotDto;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;

        private Slot307JackpotPopup _popup;

        #endregion

        #region Constructors and Destructors

        public Slot307JackpotPopupController(IStageHolder stageHolder, ISlotUiControlFactory uiControlFactory, Slot307JackpotDto jackpotDto)
        {
            _slotUiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
            _jackpotDto = jackpotDto;
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;

                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot307JackpotPopup>(token);
                // A null popup is turned into a cancellation, which the catch below swallows;
                // _popup is then null, so the start step skips display.
                Utils.ThrowCanceledIfNull(_popup);
                // Selects the popup state from the jackpot id, so id 3 posts win_3.
                _popup.Init($"win_{_jackpotDto.JackpotId}");
                _popup.SetWinAmount(_jackpotDto.WinAmount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <inheritdoc />
        protected override async void OnStart()
        {
            if (_popup != null)
            {
                var stage = _stageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async<Unit>(_popup, stage.StageCancellationToken);
            }

            // Completes even when no popup was created or shown, so callers waiting for the result
            // are released in every case that reaches this line.
            Complete(Unit.Nothing);
        }

        /// <inheritdoc />
        protected override void OnStop()
        {
        }

        /// <inheritdoc />
        protected override void OnDispose()
        {
            _popup?.Dispose();
        }

        #endregion
    }
}
