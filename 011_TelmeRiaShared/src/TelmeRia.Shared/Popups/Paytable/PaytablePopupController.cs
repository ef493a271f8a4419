/*
 * Runs one paytable showing through the controller lifecycle. InitializeAsync creates the popup
 * under the current stage's cancellation token, Start shows it modally on the current stage's
 * screen and completes with Unit.Nothing after it closes, and Dispose disposes it. Subclasses
 * change the popup by setting Popup in their own OnInitializeAsync, or add work after closing
 * through OnPopupClosed.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Paytable.V3;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Paytable
{
    /// <summary>
    /// Shows the machine's paytable popup on the current stage's screen; ends when the popup is closed.
    /// </summary>
    public class PaytablePopupController : ControllerWithResultBase
    {
        protected readonly ISlotUiControlFactory SlotUiControlFactory;
        protected readonly IStageHolder StageHolder;

        /// <summary>
        /// Stays null when creation was cancelled; OnStart checks it to decide whether anything is
        /// shown.
        /// </summary>
        protected PaytablePopup Popup;

        public PaytablePopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
        {
            SlotUiControlFactory = slotUiControlFactory;
            StageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = StageHolder.CurrentStage.StageCancellationToken;
                Popup = await SlotUiControlFactory.CreateAndInitializeAsync<PaytablePopup>(token);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            if (Popup != null)
            {
                var stage = StageHolder.CurrentStage;
                await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
                // Reached only when the popup was shown and its modal show returned.
                OnPopupClosed();
            }
            Complete(Unit.Nothing);
        }

        protected virtual void OnPopupClosed()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            Popup?.Dispose();
        }
    }
}
