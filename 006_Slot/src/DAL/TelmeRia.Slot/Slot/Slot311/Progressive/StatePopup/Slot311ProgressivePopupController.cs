/*
 * Shows machine 311's puzzle popup and keeps the controller running until the popup is closed or
 * the controller is stopped. It then closes the popup and completes with Unit.Nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot;
using Monosyne;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot311.Progressive.StatePopup
{
    /// <summary>The puzzle popup opened to be looked at: it stays until the player closes it.</summary>
    public class Slot311ProgressivePopupController : Slot311ProgressivePopupControllerBase
    {
        public Slot311ProgressivePopupController(ICurrentSlotIdStorage slotIdStorage, IStageHolder stageHolder,
            ISlotUiControlFactory slotUiControlFactory, Slot311ProgressiveStatePopupDto popupDto)
            : base(slotIdStorage, stageHolder, slotUiControlFactory, popupDto)
        {
        }

        protected override async void OnStart()
        {
            base.OnStart();

            // _popup stays null when the base class's creation was cancelled. In that case the
            // controller completes at once without showing anything.
            if (_popup == null)
            {
                Complete(Unit.Nothing);
                return;
            }

            IStage currentStage = _stageHolder.CurrentStage;
            // Not awaited: the wait on StopToken below, not the popup's own task, decides when
            // this controller ends.
            currentStage.Screen.ShowModalPopupV3Async(_popup, currentStage.StageCancellationToken, null);
            SubscribePopupEvents();

            try
            {
                // A delay with Timeout.Infinite ends only through StopToken, which is cancelled by
                // the back and close buttons or by OnStop. That cancellation is the normal exit,
                // so the exception is swallowed.
                await Task.Delay(Timeout.Infinite, StopToken);
            }
            catch (OperationCanceledException)
            {
            }

            UnsubscribePopupEvents();
            _popup.Close(Unit.Nothing);
            Complete(Unit.Nothing);
        }
    }
}
