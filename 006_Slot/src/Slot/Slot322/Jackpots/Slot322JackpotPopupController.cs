/*
 * Controls the jackpot win popup: it loads the popup UI, fills it from the dto, shows it on the
 * current stage and completes with no result. OnInitializeAsync creates the UI control with the
 * stage's cancellation token, sets the win amount and sends the page event for the jackpot index.
 * If creation is canceled, the popup stays null and only a warning is logged. OnStart shows the
 * popup when it exists and calls Complete in either case, so the caller awaiting the popup is
 * released even after a failed load.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups;
using Monosyne;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;
using XLog;

namespace TelmeRia.Slot.Slot.Slot322.Jackpots
{
    public class Slot322JackpotPopupController : ControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(Slot322JackpotPopupController));
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot322KiteBonusDto _dto;
        private readonly IGameSession _gameSession;


        /// <summary>
        /// Null when initialization was canceled; OnStart and OnDispose both check for that.
        /// </summary>
        private Slot322JackpotPopupUiControl _popup;


        public Slot322JackpotPopupController(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            Slot322KiteBonusDto dto,
            IGameSession gameSession)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _dto = dto;
            _gameSession = gameSession;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _slotUiControlFactory
                    .CreateAndInitializeAsync<Slot322JackpotPopupUiControl>
                        (token);

                // A null control from the factory is treated as cancellation, so it lands in the
                // catch below instead of failing at SetWinAmount.
                _popup.ThrowCanceledIfNull();
                _popup.SetWinAmount(_dto.WinAmount);
                // For example, index 2 sends the "jackpot_2" event to the page state machine.
                _popup.ShowAnim(_dto.JackpotIndex);
            }
            catch (OperationCanceledException e)
            {
                Log.Warn("Slot322JackpotPopupUiControl not created", e);
            }
        }

        protected override async void OnStart()
        {
            if (_popup != null)
            {
                var currentStage = _stageHolder.CurrentStage;
                // Complete waits until this show call returns.
                await currentStage.Screen.ShowPopupV3Async(_popup, currentStage.StageCancellationToken);
            }

            // Also reached when _popup is null, so a failed load still finishes the controller.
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
