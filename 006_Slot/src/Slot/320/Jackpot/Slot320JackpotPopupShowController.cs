/*
 * Controller that loads, fills and shows the jackpot popup, then completes with Unit once the
 * modal popup closes. OnInitializeAsync creates the popup under the current stage token and copies
 * the DTO into it. OnStart shows it modally, and OnDispose releases it.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    public class Slot320JackpotPopupShowController : ControllerWithResultBase<Unit>
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly Slot320JackpotDto _dto;
        private Slot320JackpotPopup _popup;

        public Slot320JackpotPopupShowController(
            IStageHolder stageHolder, 
            ISlotUiControlFactory controlFactory,
            Slot320JackpotDto dto
            )
        {
            _stageHolder = stageHolder;
            _controlFactory = controlFactory;
            _dto = dto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                // If creation is cancelled, the exception is swallowed and _popup stays null,
                // which OnStart checks for.
                _popup = await _controlFactory.CreateAndInitializeAsync<Slot320JackpotPopup>(token);
                _popup.SetData(_dto.WinAmount, _dto.Id, _dto.Multiplier);
                _popup.SetWinAmount(_dto.WinAmount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            // Without a popup, the controller returns here and Complete is never called.
            if (_popup == null)
                return;

            _popup.Show();
        
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            // The result is reported only after the modal await returns.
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
