/*
 * Shows the popup for one jackpot win and then reports completion. OnInitializeAsync creates the
 * UI control under the current stage's cancellation token, then sets its state and win amount from
 * the jackpot data. OnStart shows the control as a modal popup, waits for it, and then calls
 * Complete. The control field is shared between these steps, and OnDispose releases it.
 */
using TelmeRia.Slot.Slot.Slot307.Jackpot;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot309.Jackpot
{
    public class Slot309JackpotPopupController : ControllerWithResultBase
    {
        private readonly Slot307JackpotDto _jackpotDto;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;

        private Slot309JackpotPopupUiControl _popupUiControl;

        public Slot309JackpotPopupController(IStageHolder stageHolder, ISlotUiControlFactory uiControlFactory,
                                             Slot307JackpotDto jackpotDto)
        {
            _slotUiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
            _jackpotDto = jackpotDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                _popupUiControl =
                    await _slotUiControlFactory.CreateAndInitializeAsync<Slot309JackpotPopupUiControl>(token)
                        .WithCancellation(token);

                // The state name comes from the jackpot id; for example, JackpotId 2 gives
                // "win_2", so the popup scene needs a matching state for each id.
                _popupUiControl.SetState($"win_{_jackpotDto.JackpotId}");
                _popupUiControl.SetWinAmount(_jackpotDto.WinAmount);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
        }

        protected override async void OnStart()
        {
            // The field stays null when creation was cancelled, because that exception is
            // swallowed during initialization. In that case no popup is shown, but Complete still
            // runs.
            if (_popupUiControl != null)
            {
                var stage = _stageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async(_popupUiControl, stage.StageCancellationToken);
            }

            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
            //Ignored
        }

        protected override void OnDispose()
        {
            _popupUiControl?.Dispose();
        }
    }
}
