/*
 * Creates the info popup at initialization and listens for it to open; Start shows it modally and
 * completes once that show returns. When the popup reports that it is open, OnPopupOpened posts
 * show, idle and hide to its state machine one after another and then closes it, which lets the
 * modal show return. Dispose removes the handler before disposing the popup.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Popups
{
    /// <summary>
    /// Shows the re-spins info popup modally on the current stage: once opened it plays show, idle and hide, then closes;
    /// the controller completes when the popup is gone.
    /// </summary>
    public class ReSpinsInfoPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;

        private ReSpinsInfoPopup _popup;

        public ReSpinsInfoPopupController(InfoReSpinDto parameters, ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
        }

        protected override async Task OnInitializeAsync()
        {
            try
            {
                _popup = await _slotUiControlFactory.CreateAndInitializeAsync<ReSpinsInfoPopup>(_stageHolder.CurrentStage.StageCancellationToken);
                // Subscribing here, before Start shows the popup, keeps the opened event from
                // being missed.
                _popup.OnOpened += OnPopupOpened;
            }
            catch (OperationCanceledException)
            {
            }
        }

        protected override async void OnStart()
        {
            // A cancelled initialization leaves no popup, so the controller completes at once.
            if (_popup == null)
            {
                Complete(Unit.Nothing);
                return;
            }

            var currentStage = _stageHolder.CurrentStage;
            await currentStage.Screen.ShowModalPopupV3Async(_popup, currentStage.StageCancellationToken);
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            if (_popup != null)
            {
                _popup.OnOpened -= OnPopupOpened;
                _popup.Dispose();
            }
        }

        private async void OnPopupOpened()
        {
            try
            {
                // Each state waits for the previous one to finish; DisposeToken, not the stage
                // token, is what cancels the sequence.
                await _popup.PlayAsync("show", DisposeToken);
                await _popup.PlayAsync("idle", DisposeToken);
                await _popup.PlayAsync("hide", DisposeToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                // Close is called even when a step is cancelled, so the modal show awaited in
                // OnStart can return.
                _popup.Close();
            }
        }
    }
}
