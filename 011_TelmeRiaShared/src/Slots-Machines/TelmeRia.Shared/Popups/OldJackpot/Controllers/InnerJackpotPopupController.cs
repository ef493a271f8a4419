/*
 * Loads an inner jackpot popup of type T from the slot popup scene asset, sets its win amount,
 * then shows it as a modal popup on the current stage and completes with Unit.Nothing once the
 * modal call returns. OnInitializeAsync has to run before OnStart, because OnStart shows the popup
 * that initialization stored.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Jackpot.Old.InnerJackpot
{
    public class InnerJackpotPopupController<T> : ControllerWithResultBase where T : InnerJackpotPopupV3
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly long _totalWin;

        private InnerJackpotPopupV3 _popup;

        public InnerJackpotPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder, long totalWin)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _totalWin = totalWin;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // The stage's token cancels loading if the stage ends; that cancellation is
                // swallowed and leaves _popup unset.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                
                var popup = await _slotUiControlFactory.CreateAndInitializeAsync<T>("slot/popups/jackpot/scene.object", token);
                _popup = popup;
                _popup.SetWin(_totalWin);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            // Reached only after the awaited modal call returns, so the result marks the popup's
            // closing.
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
