/*
 * Controls the bonus final popup: it loads the popup, fills it from the dto, shows it as a modal
 * and then credits the win. OnInitializeAsync creates the popup with the stage's cancellation
 * token, sets the amount, plays the golden or regular sound based on IsGoldenDragon and sends the
 * show event. Cancellation leaves the popup null without logging. OnStart waits for the modal,
 * adds the amount to the game session's coins and completes with no result.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot322.SlotKiteBonus.Popups
{
    public class Slot322InGameBonusFinalPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot322KiteBonusDto _dto;
        private readonly IGameSession _gameSession;


        /// <summary>
        /// Null when initialization was canceled; OnStart and OnDispose check for that.
        /// </summary>
        private Slot322InGameBonusFinalPopup _popup;


        public Slot322InGameBonusFinalPopupController(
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
                    .CreateAndInitializeAsync<Slot322InGameBonusFinalPopup>
                        (token);

                _popup.ThrowCanceledIfNull();
                _popup.SetWinAmount(_dto.WinAmount);
                
                // When IsGoldenDragon is true the golden sound plays; when it is false, which is
                // the dto default, the regular sound plays.
                if (_dto.IsGoldenDragon)
                {
                    _popup.SoundGolden_Play();
                }
                else
                {
                    _popup.SoundRegular_Play();
                }
                _popup.Page_Show();
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            if (_popup != null)
            {
                var currentStage = _stageHolder.CurrentStage;
                // The coin credit below runs only after this await returns.
                await currentStage.Screen.ShowModalPopupV3Async(_popup, currentStage.StageCancellationToken);
            }

            // The cast truncates toward zero, so 1234.9 credits 1234 coins. This line runs even
            // when the popup failed to load.
            _gameSession.AddToCoinsFromSlot((long) _dto.WinAmount);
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
