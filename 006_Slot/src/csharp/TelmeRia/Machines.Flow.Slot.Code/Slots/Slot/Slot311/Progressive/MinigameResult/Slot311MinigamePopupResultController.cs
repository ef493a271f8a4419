/*
 * Controls the popup that shows the minigame's winning amount. OnInitializeAsync builds the popup
 * and fills in the win from the result's winning pack. OnStart shows it modally on the current
 * stage and completes with Unit once it closes. Both steps use the current stage's cancellation
 * token and absorb cancellation.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot311.Progressive.Minigame;
using Monosyne;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.MinigameResult
{
    public class Slot311MinigamePopupResultController : ControllerWithResultBase<Unit>
    {
        private readonly IStageHolder _stageHolder;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly Minigame.Slot311MinigameResult _result;
        private Slot311MinigameResultPopup _popup;

        public Slot311MinigamePopupResultController(
            IStageHolder stageHolder,
            ISlotUiControlFactory slotUiControlFactory,
            Slot311MinigameResult result
        )
        {
            _stageHolder = stageHolder;
            _slotUiControlFactory = slotUiControlFactory;
            _result = result;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<Slot311MinigameResultPopup>(token);
                _popup.SetWin(_result.GetWinnedPack().WinAmount);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            base.OnStart();

            // If initialization was cancelled, no popup exists, so nothing is shown and Complete
            // is never called.
            if (_popup == null)
                return;
            
            try
            {
                var stage = _stageHolder.CurrentStage;
                var token = stage.StageCancellationToken;
                await stage.Screen.ShowModalPopupV3Async(_popup, token);
                // Complete runs only after the modal await returns; a cancelled display skips it.
                Complete(Unit.Nothing);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// The null check covers the case where initialization was cancelled before the popup was
        /// created.
        /// </summary>
        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
