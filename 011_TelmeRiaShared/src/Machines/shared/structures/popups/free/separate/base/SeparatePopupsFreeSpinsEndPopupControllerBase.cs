/*
 * Drives an end-of-free-spins popup through its whole life. Initialization creates the popup
 * through the UI control factory under the current stage's cancellation token, fills in the spin
 * count and win text, and hooks the popup's opened and close-button events. Start shows the popup
 * modally on the current stage's screen and completes the controller's result once that call
 * returns. Subclasses decide what the opened and close-button events do, and the handlers pass
 * them the controller's dispose token. Dispose unhooks both events and disposes the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.FreeSpins.Data.End;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base
{
    public abstract class SeparatePopupsFreeSpinsEndPopupControllerBase<TPopup> : ControllerWithResultBase
        where TPopup: EndFreeSpinsPopupBase
    {
        protected readonly ISlotUiControlFactory SlotUiControlFactory;
        protected readonly IStageHolder StageHolder;
        protected readonly EndFreeSpinsPopupDto FreeSpinDto;

        /// <summary>
        /// Stays null when creation is cancelled; OnStart and OnDispose both check for that.
        /// </summary>
        protected TPopup Popup;

        /// <summary>
        /// Runs each time the popup raises OnOpened, with DisposeToken, so disposing the controller
        /// cancels it but leaving the stage does not.
        /// </summary>
        protected abstract Task PopupOpenedAsync(CancellationToken token);
        protected abstract Task CloseButtonPressedAsync(CancellationToken token);
        
        public SeparatePopupsFreeSpinsEndPopupControllerBase(
            ISlotUiControlFactory slotUiControlFactory,
            IStageHolder stageHolder,
            EndFreeSpinsPopupDto freeSpinDto
            ) 
        {
            SlotUiControlFactory = slotUiControlFactory;
            StageHolder = stageHolder;
            FreeSpinDto = freeSpinDto;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                // Creation runs under the stage token, so leaving the stage cancels it; the catch
                // swallows that and leaves Popup null.
                CancellationToken token = StageHolder.CurrentStage.StageCancellationToken;
                Popup = await CreatePopupAsync(token);
                InitializePopup(Popup);
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected virtual void InitializePopup(TPopup popup)
        {
            // Default runs first, so the count and win text set next are applied on top of it.
            popup.Default();
            popup.SetFreeSpinCount(FreeSpinDto.TotalFreeSpinsCount);
            // A positive amount is floored before formatting, so 1234.7 is formatted as 1234; zero
            // or a negative amount shows the literal "0".
            popup.SetWinField
            (
                FreeSpinDto.FreeSpinsWinAmount > 0d
                    ? System.Math.Floor(FreeSpinDto.FreeSpinsWinAmount).ToCommaSeparatedString()
                    : "0"
            );
            // Both subscriptions are removed in OnDispose; an override that skips this base method
            // leaves the subclass hooks uncalled.
            popup.OnOpened += OnPopupOpened;
            
            popup.CloseButtonPressed += OnCloseButtonPressed;
        }

        /// <summary>
        /// The popup's event does not wait for this handler, so the subclass work runs on its own
        /// after the event returns.
        /// </summary>
        private async void OnPopupOpened()
        {
            await PopupOpenedAsync(DisposeToken);
        }
        
        private async void OnCloseButtonPressed()
        {
            await CloseButtonPressedAsync(DisposeToken);
        }

        protected virtual Task<TPopup> CreatePopupAsync(CancellationToken token)
        {
            return SlotUiControlFactory.CreateAndInitializeAsync<TPopup>(token);
        }

        /// <summary>
        /// With a null Popup nothing is shown and Complete is never reached.
        /// </summary>
        protected override async void OnStart()
        {
            if (Popup != null)
            {
                IStage currentStage = StageHolder.CurrentStage;
                
                await currentStage.Screen.ShowModalPopupV3Async(
                    Popup, currentStage.StageCancellationToken);
                
                // The result is completed only after the modal show call has returned.
                Complete(Unit.Nothing);
            }
        }

        protected override void OnStop()
        {
            
        }

        /// <summary>
        /// Handlers are detached before Dispose so the disposed popup cannot call back into this
        /// controller.
        /// </summary>
        protected override void OnDispose()
        {
            if (Popup != null)
            {
                Popup.CloseButtonPressed -= OnCloseButtonPressed;

                Popup.OnOpened -= OnPopupOpened;
                
                Popup.Dispose();
            }
        }
    }
}
