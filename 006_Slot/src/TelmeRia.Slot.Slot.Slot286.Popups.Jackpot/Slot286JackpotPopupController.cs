/*
 * A controller, opened by the jackpot popup manager, that creates the popup, picks its state from
 * the DTO, shows it modally and then completes with Unit.Nothing. OnInitializeAsync builds the
 * popup on the current stage and posts "win_{JackpotMode}". If that is cancelled, the exception is
 * caught and _popup stays null. OnStart shows the popup only when it exists, and completes in both
 * cases. OnDispose releases the popup.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Components;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot286.Popups.Jackpot
{
    public class Slot286JackpotPopupController<T> : ControllerWithResultBase where T : Slot286JackpotPopup
    {
        private readonly Slot286JackpotDto _jackpotDto;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private T _popup;

        public Slot286JackpotPopupController(IStageHolder stageHolder,
            ISlotUiControlFactory uiControlFactory,
            Slot286JackpotDto jackpotDto)
        {
            _slotUiControlFactory = uiControlFactory;
            _stageHolder = stageHolder;
            _jackpotDto = jackpotDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                IStage stage = _stageHolder.CurrentStage;

                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<T>(stage.StageCancellationToken);
                // A null popup is turned into an OperationCanceledException, which the catch below
                // absorbs.
                TelmeRia.Shared.Utils.ThrowCanceledIfNull(_popup);
                ((Slot286JackpotPopup)_popup).Init($"win_{_jackpotDto.JackpotMode.ToString()}");
            }
            catch (OperationCanceledException)
            {    
            }
        }

        /// <summary>
        /// Complete runs after the modal wait ends, or straight away when no popup was created.
        /// </summary>
        protected override async void OnStart()
        {
            if (!(_popup is null))
            {
                IStage stage = _stageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async<Unit>(_popup, stage.StageCancellationToken);
            }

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
