/*
 * Controller that builds, fills and shows the free-spins end popup. The view is created during
 * initialization and given counts, win, progress and the denomination flag. One of four states is
 * then chosen from the win amount and the super flag. Start shows the popup modally and completes
 * with Unit once it closes, and Dispose releases the view.
 */
using TelmeRia.Shared;
using TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End.Data;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.End
{
    public class Slot278FreeSpinsEndPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _uiControlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot278FreeSpinsEndDto _dto;
        private Slot278FreeSpinsEndPopup _popup;

        public Slot278FreeSpinsEndPopupController(ISlotUiControlFactory uiControlFactory,
            IStageHolder stageHolder,
            Slot278FreeSpinsEndDto dto)
        {
            _uiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
            _dto = dto;
        }

        protected override async Task OnInitializeAsync()
        {
            var token = _stageHolder.CurrentStage.StageCancellationToken;
            _popup = await _uiControlFactory.CreateAndInitializeAsync<Slot278FreeSpinsEndPopup>(token);
            // Throws a cancellation when creation produced no popup, for example after the stage
            // token was cancelled, so no setters run on a missing view.
            _popup.ThrowCanceledIfNull();
            _popup.SetFreeSpinCount(_dto.TotalFreeSpinsCount);
            _popup.SetWinAmount(_dto.FreeSpinsWinAmount);
            _popup.SetProgressRemaining(_dto.ProgressRemaining);
            _popup.SetDenominationEnabled(_dto.IsDenominationEnabled);
            var isSuperFreeSpins = _dto.IsSuperFreeSpins;
            // State choice: a win above zero with super gives "win_super", a win above zero
            // without super gives the win state, zero with super gives "lose_super", and otherwise
            // the lose state is shown. For example, a win of 0.0 with super shows "lose_super".
            if (_dto.FreeSpinsWinAmount > 0.0)
            {
                if (isSuperFreeSpins)
                {
                    _popup.ShowCustomState("win_super");
                }
                else
                {
                    _popup.ShowWinState();
                }
            }
            else if (isSuperFreeSpins)
            {
                _popup.ShowCustomState("lose_super");
            }
            else
            {
                _popup.ShowLoseState();
            }
        }

        /// <summary>
        /// An async void override, so the caller cannot await it, and exceptions from the modal
        /// call are not returned to the caller.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popup == null)
            {
                // With no popup, the method returns without calling Complete, so no result is
                // produced.
                return;
            }

            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
            // Complete runs only after the modal popup has closed.
            Complete(Monosyne.Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The null check allows disposal when initialization never created the view.
            _popup?.Dispose();
        }
    }
}
