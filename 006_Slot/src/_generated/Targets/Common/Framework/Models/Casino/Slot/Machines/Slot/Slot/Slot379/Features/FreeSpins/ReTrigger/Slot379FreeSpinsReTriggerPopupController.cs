/*
 * Controller that creates the retrigger popup, shows it as a modal on the current stage and
 * completes once the modal call returns. Creation happens in OnInitializeAsync, and OnStart does
 * nothing if the popup was not created. When the popup reports it is open, ShowPopupAsync plays
 * show, waits for idle or a close request, plays hide and then closes it. A close request also
 * closes the popup directly through OnCloseButtonPressed. OnDispose detaches both handlers and
 * disposes the popup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;
using Monosyne;
using Slots.Common.Controllers;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.ReTrigger
{
    public class Slot379FreeSpinsReTriggerPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly IStageHolder _stageHolder;
        private Slot379FreeSpinsReTriggerPopup _freeSpinsReTriggerPopup;

        public Slot379FreeSpinsReTriggerPopupController(ISlotUiControlFactory slotUiControlFactory, IStageHolder stageHolder)
        {
            _slotUiControlFactory = slotUiControlFactory;
            _stageHolder = stageHolder;
        }

        #region IController implementation

        protected override async Task OnInitializeAsync()
        {
            _freeSpinsReTriggerPopup = await CreatePopupAsync(DisposeToken);
            // The animation sequence is started from the popup's opened event, so it runs only
            // after the modal display has opened the popup.
            _freeSpinsReTriggerPopup.OnOpened += ShowPopupAsync;
            
            _freeSpinsReTriggerPopup.CloseButtonPressed += OnCloseButtonPressed;
        }
        
        private void OnCloseButtonPressed()
        {
            _freeSpinsReTriggerPopup.Close();
        }

        protected override async void OnStart()
        {
            if (_freeSpinsReTriggerPopup == null)
            {
                return;
            }
            
            await _stageHolder.CurrentStage.Screen.ShowModalPopupV3Async(
                _freeSpinsReTriggerPopup,
                DisposeToken);

            // The result is signalled with Unit.Nothing only after the modal call has returned.
            Complete(Unit.Nothing);
        }

        private async void ShowPopupAsync()
        {
            // Skipped once disposal has been requested, so no animation starts on a torn-down
            // popup.
            if (_freeSpinsReTriggerPopup == null || DisposeToken.IsCancellationRequested)
            {
                return;
            }
            
            await OpenPopupAsync(_freeSpinsReTriggerPopup, DisposeToken);
        }
        
        #region Private Operations

        private Task<Slot379FreeSpinsReTriggerPopup> CreatePopupAsync(CancellationToken token)
        {
            return _slotUiControlFactory.CreateAndInitializeAsync<Slot379FreeSpinsReTriggerPopup>(token);
        }

        private async Task OpenPopupAsync(Slot379FreeSpinsReTriggerPopup popup, CancellationToken token)
        {
            try
            {
                await popup.ShowAsync(token);
                // Whichever finishes first, the idle animation or a close request, moves the popup
                // on to hide.
                await Task.WhenAny(
                    popup.IdleAsync(token),
                    TaskUtils.FromEvent(e => popup.CloseButtonPressed += e, e => popup.CloseButtonPressed -= e, token));
                await popup.HideAsync(token);
            }
            catch (OperationCanceledException)
            {
                // Do nothing
            }
            finally
            {
                // Close sits in finally so the popup is closed after normal completion and after
                // cancellation alike.
                popup.Close();
            }
        }

        #endregion

        protected override void OnStop()
        {
        }
        
        protected override void OnDispose()
        {
            if (_freeSpinsReTriggerPopup != null)
            {
                _freeSpinsReTriggerPopup.OnOpened -= ShowPopupAsync;
                _freeSpinsReTriggerPopup.CloseButtonPressed -= OnCloseButtonPressed;
                _freeSpinsReTriggerPopup.Dispose();
            }
        }

        #endregion
    }
}
