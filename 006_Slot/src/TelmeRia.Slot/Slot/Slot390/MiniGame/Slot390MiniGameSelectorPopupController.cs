/*
 * Controller that loads the mini game popup, shows it modally on the current stage and completes
 * with the index the player picked. OnInitializeAsync creates the popup, so it must finish before
 * OnStart uses it. OnStart waits for a pick, closes the popup, waits for the show task, then
 * completes. If the stage token cancels at any of these steps, the controller is cancelled
 * instead. The popup is disposed with the controller.
 */
using System;
using System.Threading.Tasks;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.MiniGame
{
    /// <summary>
    /// Shows slot 390's mini game popup over the stage and ends with the index of the item the player picked.
    /// </summary>
    public class Slot390MiniGameSelectorPopupController<TPopup> : ControllerWithResultBase<int>
        where TPopup : Slot390MiniGamePopup
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _slotUiControlFactory;

        private TPopup _popup;

        public Slot390MiniGameSelectorPopupController(IStageHolder stageHolder, ISlotUiControlFactory slotUiControlFactory)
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
                // The show task is kept rather than awaited here, because the pick has to be
                // awaited while the popup is still open.
                var popupShowTask = stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);

                var selectedIndex = await _popup.WaitItemSelectedAsync();

                _popup.Close();
                // Awaited only after Close, so the controller completes once the popup's show has
                // ended.
                await popupShowTask;

                Complete(selectedIndex);
            }
            catch (OperationCanceledException)
            {
                // Cancellation during the show or the pick ends the controller as cancelled, with
                // no result.
                Cancel();
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Null-conditional, since disposal can come before initialization has created the
            // popup.
            _popup?.Dispose();
        }
    }
}
