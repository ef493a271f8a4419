/*
 * Runs one jackpot popup for its lifetime, using a JackpotPopupDto. OnInitializeAsync creates the
 * popup under the stage token, fills it and starts the "win_{JackpotId}" show animation. OnStart
 * then shows it as a modal and completes with Unit once the modal finishes. Once the popup reports
 * it has opened, the controller waits for either the show animation or a back button press,
 * whichever comes first, and then closes it. Each later step uses _popup, which stays null if
 * creation is cancelled. OnStart checks for that null and returns without completing.
 */
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using TelmeRia.Shared.Popups.Jackpot.Data;
using Slots.Common;
using Slots.Common.Controllers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.Scene;
using Slots.Common.StagesBase;
using System;
using System.Threading.Tasks;
using Core.Utils;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot344.Jackpot
{
    public class Slot344JackpotPopupController : ControllerWithResultBase
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Supplies the jackpot id used as the show tag, the multiplier and the base win amount.
        /// </summary>
        private readonly JackpotPopupDto _popupDto;

        private Slot344JackpotPopup _popup;
        /// <summary>
        /// Started in OnInitializeAsync and awaited in PopupOpenedAsync, so initialization must
        /// finish before the popup opens.
        /// </summary>
        private Task _showTask;

        public Slot344JackpotPopupController(ISlotUiControlFactory controlFactory, IStageHolder stageHolder, JackpotPopupDto popupDto)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
            _popupDto = popupDto;
        }
        
        protected override async Task OnInitializeAsync()
        {
            // A cancelled stage token makes this catch swallow the exception. _popup can then be
            // null, which OnStart checks before showing anything.
            try
            {
                CancellationToken token = _stageHolder.CurrentStage.StageCancellationToken;
                _popup = await _controlFactory.CreateAndInitializeAsync<Slot344JackpotPopup>(token);

                _popup.OnOpened += OnPopupOpened;

                CustomizePopup();

                _showTask = _popup.ShowAsync(_popupDto.JackpotId, DisposeToken);
            }
            catch (OperationCanceledException)
            {
                //ignore
            }
        }
        
        /// <summary>
        /// The multiplier state is formatted from the number, and the displayed amount is the
        /// product of win and multiplier. For example, Multiplier 3 gives state "x3", and WinAmount
        /// 1000 is shown as 3000 through ToCommaSeparatedString in the totalwin_multi text.
        /// </summary>
        protected virtual void CustomizePopup()
        {
            _popup.SetMultiplierState($"x{_popupDto.Multiplier}");

            _popup.SetWinAmountData((_popupDto.WinAmount * _popupDto.Multiplier).ToCommaSeparatedString(), _popupDto.Multiplier);

            _popup.CloseButtonPressed += OnCloseButtonPressed;
        }
        
        private async void OnPopupOpened()
        {
            await PopupOpenedAsync(DisposeToken);
        }

        /// <summary>
        /// Closing happens in finally, so the popup closes when the show task ends, when a back
        /// press arrives, or when the token is cancelled.
        /// </summary>
        public async Task PopupOpenedAsync(CancellationToken token)
        {
            try
            {
                Task closePopupTask =
                    TaskUtils.FromEvent((e => _popup.CloseButtonPressed += e), 
                        (e => _popup.CloseButtonPressed -= e), token);
                
                // WhenAny resolves with whichever task finishes first and does not rethrow that
                // task's exception.
                await Task.WhenAny(_showTask, closePopupTask);
            }
            catch (OperationCanceledException){}
            finally
            {
                _popup.Close();
            }
        }

        /// <summary>
        /// A back press raises two handlers: this one resets the popup to its default state, and
        /// the task in PopupOpenedAsync ends the wait and closes the popup.
        /// </summary>
        private async void OnCloseButtonPressed()
        {
            await CloseButtonPressedAsync(DisposeToken);
        }

        protected Task CloseButtonPressedAsync(CancellationToken token)
        {
            _popup.Default();
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// Completion with Unit.Nothing happens only after the modal call returns. If _popup is
        /// null, the early return means Complete is never called.
        /// </summary>
        protected override async void OnStart()
        {
            if (_popup == null) return;
            
            IStage currentStage = _stageHolder.CurrentStage;
            await currentStage.Screen.ShowModalPopupV3Async(_popup, currentStage.StageCancellationToken);

            Complete(Unit.Nothing);
        }

        protected override void OnStop() {}

        /// <summary>
        /// Handlers are removed before disposal, so a late event cannot reach a disposed
        /// controller.
        /// </summary>
        protected override void OnDispose()
        {
            if (_popup != null)
            {
                _popup.OnOpened -= OnPopupOpened;
                _popup.CloseButtonPressed -= OnCloseButtonPressed;
                _popup.Dispose();
            }
        }
    }
}
