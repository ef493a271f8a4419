/*
 * Base for the free-spins start popups. During initialization it creates the popup and fills it
 * in. It then shows the popup as a modal, and completes its result once that modal call returns.
 * The popup's opened and start-button events go to two abstract hooks, so subclasses decide when
 * the popup animates, hides and closes. The same popup is unsubscribed and disposed together with
 * the controller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Base;
using TelmeRia.Shared.Popups.FreeSpins.Data.Start;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups.FreeSpins.Structures.SeparatePopups.Base
{
    public abstract class SeparatePopupsFreeSpinsTriggerPopupControllerBase<TPopup> : ControllerWithResultBase
        where TPopup : TriggerFreeSpinsPopupBase
    {
        protected readonly ISlotUiControlFactory ControlFactory;
        protected readonly IStageHolder StageHolder;
        protected readonly StartFreeSpinsPopupDto StartFreeSpinDto;
        /// <summary>
        /// Stays null if creation is cancelled. OnStart and OnDispose both test for that.
        /// </summary>
        public TPopup Popup;

        public SeparatePopupsFreeSpinsTriggerPopupControllerBase(ISlotUiControlFactory controlFactory, IStageHolder stageHolder, StartFreeSpinsPopupDto startFreeSpinDto)
        {
            ControlFactory = controlFactory;
            StageHolder = stageHolder;
            StartFreeSpinDto = startFreeSpinDto;
        }
        
        /// <summary>
        /// Creation uses the current stage's cancellation token. A cancellation is swallowed, which
        /// leaves Popup null, so the later OnStart does nothing.
        /// </summary>
        protected override async Task OnInitializeAsync()
        {
            try
            {
                var token = StageHolder.CurrentStage.StageCancellationToken;
                Popup = await CreatePopupAsync(token);
                InitializePopup(Popup);
            }
            catch (OperationCanceledException) { }
        }

        /// <summary>
        /// Virtual, so subclasses can add setup. An override that skips base loses the default
        /// reset, the spin count and both event subscriptions.
        /// </summary>
        protected virtual void InitializePopup(TPopup popup)
        {
            popup.Default();
            popup.SetFreeSpinsCount(StartFreeSpinDto.CurrentFreeSpinsCount);

            popup.OnOpened += OnPopupOpened;
            popup.StartButtonPressed += OnStartButtonPressed;
        }

        /// <summary>
        /// async void because it is an event handler. It passes DisposeToken rather than the stage
        /// token, so hook work follows the controller's lifetime.
        /// </summary>
        private async void OnPopupOpened()
        {
            await PopupOpenedAsync(DisposeToken);
        }
        protected abstract Task PopupOpenedAsync(CancellationToken token);
        
        private async void OnStartButtonPressed()
        {
            await StartButtonPressedAsync(DisposeToken);
        }
        protected abstract Task StartButtonPressedAsync(CancellationToken token);

        /// <summary>
        /// Complete is reached only after the awaited modal call returns. An exception from it
        /// skips Complete.
        /// </summary>
        protected override async void OnStart()
        {
            if(Popup == null)
                return;
            
            var stage = StageHolder.CurrentStage;
            await stage.Screen.ShowModalPopupV3Async(Popup, stage.StageCancellationToken);
            Complete(Monosyne.Unit.Nothing);
        }

        private Task<TPopup> CreatePopupAsync(CancellationToken token)
            => ControlFactory.CreateAndInitializeAsync<TPopup>(token);

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Unsubscribes the same two handlers added in InitializePopup before disposing, so a
        /// disposed popup cannot call back into this controller.
        /// </summary>
        protected override void OnDispose()
        {
            if (Popup != null)
            {
                Popup.OnOpened -= OnPopupOpened;
                Popup.StartButtonPressed -= OnStartButtonPressed;
                Popup.Dispose();
            }
        }
    }
}
