/*
 * Runs the Slot384 bonus game as a child controller and reports when it ends. OnRun builds a
 * Slot384GameController under a spinner overlay, starts it, shows its screen as a modal popup on
 * the current stage, then awaits the controller's Result. A normal result completes this
 * controller with Unit.Nothing. An Error result, or any exception along the way, sends a
 * SlotCanceled event instead. OnDispose removes the child controller that PlayBonusAsync stored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ZALVETIA.Common.UI.UserInterface.ExternalBonusGame;
using ZALVETIA.Common.UserInterface.Overlay;
using TelmeRia.Shared.Slot.Events;
using Monosyne;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.ExternalBonus;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot384.Bonus.Controllers
{
    public class Slot384BonusMainController:ControllerWithResultBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly ILoadingOverlayController _overlayController;
        private readonly IStageHolder _stageHolder;
        private readonly IEventAggregator _eventAggregator;
        
        /// <summary>
        /// Set in PlayBonusAsync and read again in OnDispose, so it outlives the overlay scope that
        /// created it.
        /// </summary>
        private Slot384GameController _bonusGameController;

        public Slot384BonusMainController(
            ILoadingOverlayController overlayController,
            IControllerFactory controllerFactory,
            IStageHolder stageHolder,
            IEventAggregator eventAggregator)
        {
            _overlayController = overlayController;
            _controllerFactory = controllerFactory;
            _stageHolder = stageHolder;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// This is async void, so nothing awaits it and every failure has to be caught here. The
        /// catch turns any exception, including the OperationCanceledException thrown for an Error
        /// result, into a SlotCanceled message.
        /// </summary>
        protected override async void OnRun()
        {
            try
            {
                await PlayBonusAsync(DisposeToken);
            }
            catch (Exception)
            {
                _eventAggregator.SendMessage<SlotEvents.SlotCanceled>(null);
            }
        }

        private async Task PlayBonusAsync(CancellationToken token)
        {
            // The overlay is disposed at the end of this block, so the spinner covers only
            // building and starting the controller, not the modal screen.
            using (_overlayController.ShowGlobalOverlay(null, OverlaySettings.SpinnerOverlay))
            {
                _bonusGameController = await CreateControllerAsync();
                _bonusGameController.Start();
            }

            // The screen's own result is discarded; only the controller's Result below decides
            // whether the bonus succeeded.
            await ShowModalPopupInternal(_bonusGameController.Screen, token);

            if (await _bonusGameController.Result == ExternalBonusGameResult.Error)
            {
                throw new OperationCanceledException();
            }
            
            Complete(Unit.Nothing);
        }

        private async Task<T> ShowModalPopupInternal<T>(IContentViewWithResult<T> popup, CancellationToken token) where T : ExternalBonusGameScreenResult
        {
            var viewContext = _stageHolder.CurrentStage.Screen;
            T screenResult = default;

            try
            {
                // Cancelling the modal is swallowed and yields default, so a cancelled screen does
                // not end the bonus by itself; PlayBonusAsync still goes on to await the
                // controller's Result.
                screenResult = await viewContext.ShowModalPopupV3Async(popup, token);
            }
            catch (OperationCanceledException)
            {
            }
            
            return screenResult;
        }

        private async Task<Slot384GameController> CreateControllerAsync()
        {
            return await _controllerFactory
                .CreateEx<Slot384GameController>()
                .BuildAsync();
        }

        protected override Task OnInitializeAsync()
        {
            return Task.CompletedTask;
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
            RemoveController(_bonusGameController);
        }
    }
}
