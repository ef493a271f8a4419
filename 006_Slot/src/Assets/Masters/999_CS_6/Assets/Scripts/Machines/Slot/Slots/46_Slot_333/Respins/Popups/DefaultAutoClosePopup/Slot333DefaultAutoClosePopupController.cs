/*
 * Drives one auto-closing respin popup of type T. OnInitializeAsync creates the popup with the
 * current stage's cancellation token, lets the configurator fill it, and hooks its OnOpened event.
 * OnStart shows it as a modal popup and completes the controller with Unit once that call returns.
 * When the popup reports it has opened, the show and then the hide animation run, and the popup
 * closes itself. Disposal unhooks the handler and disposes the popup.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Popups;
using Monosyne;
using Monosyne.Components;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot333.Respins.Popups.DefaultAutoClosePopup
{
    public class Slot333DefaultAutoClosePopupController<T> : ControllerWithResultBase where T : Slot333DefaultAutoClosePopup
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly ISlot333PopupConfigurator<T> _slot333PopupConfigurator;
        private readonly IStageHolder _stageHolder;
        
        protected T Popup;

        public Slot333DefaultAutoClosePopupController(ISlotUiControlFactory slotUiControlFactory, 
            IStageHolder stageHolder, ISlot333PopupConfigurator<T> slot333PopupConfigurator)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
            _slot333PopupConfigurator = slot333PopupConfigurator;
        }
        
        protected override async Task OnInitializeAsync()
        {
            try
            {
                // If the stage is cancelled during creation, the exception is swallowed and Popup
                // stays null. OnStart and OnDispose both check for that null.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                Popup = await _slotUiControlFactory.CreateAndInitializeAsync<T>(token);
                InitializePopup(Popup);
            }
            catch (OperationCanceledException)
            {
                // ignore   
            }
        }
        
        /// <summary>
        /// This method is async void, so its caller cannot await it. The only completion signal is
        /// Complete, which runs after the modal show call returns.
        /// </summary>
        protected override async void OnStart()
        {
            if (Popup is null)
                return;
            
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
            Complete(Unit.Nothing);
        }

        protected virtual void InitializePopup(T popup)
        {
            _slot333PopupConfigurator.Configure(popup);
            // The handler is hooked after Configure, so the popup's data is already set before its
            // opened handler can run.
            popup.OnOpened += OnPopupOpened;
        }

        /// <summary>
        /// Show is awaited before hide, so the two animations play back to back, each bounded by
        /// DisposeToken.
        /// </summary>
        protected virtual async void OnPopupOpened()
        {
            try
            {
                await Popup.ShowAsync(DisposeToken);
                await Popup.HideAsync(DisposeToken);
            }
            catch (OperationCanceledException)
            {
                // ignored
            }
            finally
            {
                // Because Close sits in finally, the popup still closes when either animation is
                // cancelled.
                Popup.Close();
            }
        }
        
        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Popup is null when creation was cancelled, leaving nothing to unhook or dispose.
            if (Popup != null)
            {
                Popup.OnOpened -= OnPopupOpened;
                Popup.Dispose();
            }
        }
    }
}
