/*
 * Shows the respin start popup and completes after it closes. OnInitializeAsync creates the popup
 * with the current stage's cancellation token and fills it from Slot293StartReSpinDto. OnStart
 * shows it modally and completes with Unit.Nothing, and OnDispose disposes it.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.ReSpin.SplitedPopups.Start;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot293.ReSpins.Popups
{
    public class Slot293ReSpinsStartPopupController : ControllerWithResultBase
    {
        protected readonly IStageHolder StageHolder;
        protected readonly ISlotUiControlFactory SlotUiControlFactory;
        protected readonly Slot293StartReSpinDto ReSpinDto;

        private Slot293StartReSpinPopup _popup;

        public Slot293ReSpinsStartPopupController(ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder, Slot293StartReSpinDto reSpinDto)
        {
            SlotUiControlFactory = slotUiControlFactory;
            StageHolder = stageHolder;
            ReSpinDto = reSpinDto;
        }

        protected override async Task OnInitializeAsync()
        {
            // Cancellation during creation is swallowed and leaves _popup null, which OnStart
            // checks.
            try
            {
                var token = StageHolder.CurrentStage.StageCancellationToken;

                _popup = await SlotUiControlFactory.CreateAndInitializeAsync<Slot293StartReSpinPopup>(token);
                CustomizePopup(_popup);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Overridable step that runs right after creation; the default passes RespinCount as both
        /// Init arguments and sets the prize.
        /// </summary>
        protected virtual void CustomizePopup(Slot293StartReSpinPopup popup)
        {
            popup.Init(ReSpinDto.RespinCount, ReSpinDto.RespinCount);
            popup.SetPrize(ReSpinDto.PrizeAmount);
        }

        /// <summary>
        /// The caller does not await this; completion is signalled only by Complete after the modal
        /// popup's task finishes.
        /// </summary>
        protected override async void OnStart()
        {
            // When creation was cancelled, this returns without calling Complete.
            if (_popup == null) return;
            
            var stage = StageHolder.CurrentStage;

            await stage.Screen.ShowModalPopupV3Async(_popup, stage.StageCancellationToken);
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
    
    /// <summary>
    /// Immutable input carrying the respin count and the prize amount for the popup.
    /// </summary>
    public class Slot293StartReSpinDto
    {
        public int RespinCount { get; }
        public double PrizeAmount { get; }

        public Slot293StartReSpinDto(int respinCount, double prizeAmount)
        {
            RespinCount = respinCount;
            PrizeAmount = prizeAmount;
        }
    }
}
