/*
 * Runs slot 280's start free spins popup as a controller with a result. Initialization creates the
 * popup under the current stage's cancellation token and fills in the won free spins count and the
 * game mode. Start shows the popup modally and then completes with Unit.Nothing, and dispose
 * releases it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using Slots.Common.Utils.Machines;
using static TelmeRia.Shared.Utils;
using Unit = Monosyne.Unit;

namespace TelmeRia.Slot.Slot.Slot280.Popups.StartFreeSpins
{
    /// <summary>
    /// Shows the start free spins popup of slot 280: the free spins won and the game mode they play in.
    /// </summary>
    internal class Slot280FreeSpinsStartPopupController : ControllerWithResultBase
    {
        /// <summary>
        /// Protected so a subclass overriding CreatePopupAsync can build a different popup through
        /// it.
        /// </summary>
        protected readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot280StartFreeSpinDto _freeSpinDto;
        private Slot280StartFreeSpinsPopup _popup;

        public Slot280FreeSpinsStartPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            Slot280StartFreeSpinDto freeSpinDto)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _freeSpinDto = freeSpinDto;
        }

        protected virtual async Task<Slot280StartFreeSpinsPopup> CreatePopupAsync(CancellationToken token)
        {
            return await _slotUiControlFactory.CreateAndInitializeAsync<Slot280StartFreeSpinsPopup>(token);
        }

        protected override async Task OnInitializeAsync()
        {
            // If creation is cancelled, the catch below swallows it and _popup stays null, so
            // OnStart completes without showing anything.
            try
            {
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await CreatePopupAsync(token);

                _popup.ThrowCanceledIfNull();

                _popup.SetFreeSpinCount(_freeSpinDto.FreeSpinsQuantity);
                _popup.SetMode(_freeSpinDto.Mode);
                _popup.SetPopupShowState();
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Because the method is async void, the result is delivered by Complete once the modal
        /// popup closes, not by the method's return.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popup != null)
            {
                IStage stage = _stageHolder.CurrentStage;
                await stage.Screen
                    .ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            }

            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null when initialization was cancelled.
            _popup?.Dispose();
        }
    }
}
