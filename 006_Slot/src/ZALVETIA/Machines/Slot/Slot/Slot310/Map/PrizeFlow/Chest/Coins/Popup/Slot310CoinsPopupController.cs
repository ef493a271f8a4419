/*
 * Creates the coins popup, shows it modally on the current stage, and completes with Unit once the
 * modal call returns. Initialisation creates the popup with the stage's cancellation token and
 * sets the win text. Start shows the popup and completes, and dispose releases it.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.Coins.Popup
{
    public class Slot310CoinsPopupController : ControllerWithResultBase
    {
        private Slot310CoinsPopup _popup;
        private readonly string _winAmount;
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;

        public Slot310CoinsPopupController(string winAmount, ISlotUiControlFactory controlFactory, 
            IStageHolder stageHolder)
        {
            _winAmount = winAmount;
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                _popup = await _controlFactory.CreateAndInitializeAsync<Slot310CoinsPopup>(_stageHolder.CurrentStage.StageCancellationToken);
                _popup.SetWin(_winAmount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            // With no popup, OnStart returns without calling Complete, so no result is set on this
            // path.
            if (_popup == null)
                return;

            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(_popup,
                _stageHolder.CurrentStage.StageCancellationToken);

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
