/*
 * Re-trigger popup controller for two scatters. It plays the popup's show, idle and hide steps one
 * after another and then closes it. Pressing start does nothing, so the popup closes on its own.
 */
namespace TelmeRia.Slot.Slot.Slot340.FreeSpins.Popup
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Popups;
    using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
    using TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base;
    using Monosyne;

    public class Slot340FreeSpinsReTriggerTwoScattersPopupController : SeparatePopupsFreeSpinsTriggerPopupControllerBase<Slot340ReTriggerTwoScattersFreeSpinsPopup>
    {
        public Slot340FreeSpinsReTriggerTwoScattersPopupController(
            Slots.Common.Machines.Resources.ISlotUiControlFactory controlFactory,
            Slots.Common.StagesBase.IStageHolder stageHolder,
            StartFreeSpinsPopupDto startFreeSpinDto)
            : base(controlFactory, stageHolder, startFreeSpinDto)
        {
        }

        protected override async Task PopupOpenedAsync(CancellationToken token)
        {
            // Cancellation at any step is swallowed, so the remaining steps are skipped. The
            // finally block still closes the popup when the task is cancelled or throws.
            try
            {
                await Popup.ShowAsync(token);
                await Popup.IdleAsync(token);
                await Popup.HideAsync(token);
            }
            catch (System.OperationCanceledException)
            {
            }
            finally
            {
                Popup.Close();
            }
        }

        /// <summary>
        /// Returns a completed task and does nothing else.
        /// </summary>
        protected override Task StartButtonPressedAsync(CancellationToken token)
        {
            return Task.CompletedTask;
        }
    }
}
