/*
 * Base for jackpot popup controllers. OnInitializeAsync maps the jackpot id to a popup type,
 * builds the popup through the factory, fills in multiplier and win-amount text, and subscribes to
 * the popup's opened and close-button events. OnStart shows the popup modally on the current stage
 * and completes the controller with Unit.Nothing once that call returns. Subclasses supply the
 * behaviour for opening and for the close button, and both run with DisposeToken. OnDispose
 * unsubscribes both handlers before disposing the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Popups.Jackpot.Factory;
using TelmeRia.Shared.Popups.Jackpot.Mapping;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Controllers;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.Jackpot.Controllers.Popup
{
    public abstract class JackpotPopupControllerBase : ControllerWithResultBase
    {
        private readonly IStageHolder _stageHolder;
        private readonly IJackpotPopupFactoryAggregator _popupFactory;
        private readonly IJackpotPopupTypeMapping _jackpotPopupTypeMapping;
        protected readonly JackpotPopupDto PopupDto;
        /// <summary>
        /// Stays null if popup creation is cancelled. OnStart and OnDispose check for that case.
        /// </summary>
        protected JackpotPopup Popup;
        
        public JackpotPopupControllerBase(
            IStageHolder stageHolder,
            IJackpotPopupFactoryAggregator popupFactory,
            IJackpotPopupTypeMapping jackpotPopupTypeMapping,
            JackpotPopupDto popupDto)
        {
            _stageHolder = stageHolder;
            _popupFactory = popupFactory;
            _jackpotPopupTypeMapping = jackpotPopupTypeMapping;
            PopupDto = popupDto;
        }
        
        protected override async Task OnInitializeAsync()
        {
            try
            {
                // Creation uses the current stage's token rather than DisposeToken. Cancelling the
                // stage ends creation in the empty catch with Popup left null.
                var token = _stageHolder.CurrentStage.StageCancellationToken;
                Popup = await CreatePopupAsync(token);
                CustomizePopup(Popup);
            }
            catch (OperationCanceledException e)
            {
            }
        }
        
        private Task<JackpotPopup> CreatePopupAsync(CancellationToken token)
        {
            string type = _jackpotPopupTypeMapping.GetType(PopupDto.JackpotId);
            
            return _popupFactory.CreatePopupAsync(type, token);
        }

        protected virtual void CustomizePopup(JackpotPopup popup)
        {
            popup.Default();
            // A Multiplier of 5 is formatted as the text "x5".
            popup.SetMultiplierState($"x{PopupDto.Multiplier}");
            popup.SetWinAmountData(PopupDto.WinAmount.ToCommaSeparatedString());
            
            // These subscriptions are removed again in OnDispose.
            popup.OnOpened += OnPopupOpened;
            popup.CloseButtonPressed += OnCloseButtonPressed;
        }

        private async void OnCloseButtonPressed()
        {
            // This async void event handler forwards to the subclass hook with DisposeToken, which
            // ties the work to the controller's lifetime.
            await CloseButtonPressedAsync(DisposeToken);
        }
        
        protected abstract Task PopupOpenedAsync(CancellationToken token);
        protected abstract Task CloseButtonPressedAsync(CancellationToken token);

        private async void OnPopupOpened()
        {
            await PopupOpenedAsync(DisposeToken);
        }

        protected override async void OnStart()
        {
            // With no popup, OnStart returns early and Complete is not called.
            if(Popup is null)
                return;
            
            var stage = _stageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
            // The result is set only after the modal show call has returned.
            Complete(Unit.Nothing);
        }

        protected override void OnStop() { }

        protected override void OnDispose()
        {
            if(Popup is null) return;
            // Handlers are detached before Dispose, so no callbacks reach this controller from the
            // disposed popup.
            Popup.OnOpened -= OnPopupOpened;
            Popup.CloseButtonPressed -= OnCloseButtonPressed;
            Popup.Dispose(); 
        }
    }
}
